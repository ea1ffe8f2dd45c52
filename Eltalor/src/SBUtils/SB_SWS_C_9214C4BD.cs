namespace SBUtils
{
	internal class SB_SWS_C_9214C4BD : TSBDisposableBase
	{
		protected internal string FVS;
		protected internal byte[] FVA;
		protected internal long FVI;

		/// <summary>
		/// Overwrites all three fields from Src, with FVA passed through __Global.CloneArray; a
		/// null Src throws on the first read.
		/// </summary>
		protected internal void Assign(SB_SWS_C_9214C4BD Src)
		{
			this.FVS = Src.FVS;
			this.FVA = __Global.CloneArray(Src.FVA);
			this.FVI = Src.FVI;
		}
	} // class SB_SWS_C_9214C4BD

} // namespace SBUtils
