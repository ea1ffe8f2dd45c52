// Stands in for the unit csCNS_11643_1, which the repo lacks: only what the SB*/cs* code calls.
namespace csCNS_11643_1
{
	internal class TPlCNS_11643_1 : global::SBChSConvBase.TPlTableCharset
	{
		public TPlCNS_11643_1() { }
		public TPlCNS_11643_1(int Shift) : base(Shift) { }
		public TPlCNS_11643_1(bool NoInit) : base(NoInit) { }
		public override global::SBChSConvBase.TPlCharset.MetaClass GetMetaClass() => MetaClass.fInstance;
		new public class MetaClass : global::SBChSConvBase.TPlTableCharset.MetaClass
		{
			internal static new readonly MetaClass fInstance = new MetaClass();
			new public static MetaClass Instance => fInstance;
			public override global::System.Type ActualType => typeof(TPlCNS_11643_1);
		}
	}
}
