// Stands in for the unit SBECCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBECCommon
{
	internal partial class __Global
	{
		public __Global() { }
		public static void BufferToPoint(byte[] a1, global::SBASN1Tree.TElECDomainParameters a2, ref byte[] a3, ref int a4, ref byte[] a5, ref int a6) => throw new System.NotImplementedException();
	}

}
