// Stands in for the unit csKS_X_1001, which the repo lacks: only what the SB*/cs* code calls.
namespace csKS_X_1001
{
	internal class TPlKS_X_1001 : global::SBChSConvBase.TPlTableCharset
	{
		public TPlKS_X_1001() { }
		public TPlKS_X_1001(int Shift) : base(Shift) { }
		public TPlKS_X_1001(bool NoInit) : base(NoInit) { }
		// KS X 1001 is the double-byte set of .NET's Korean code page.
		protected internal override string GetAliases() => "ks_c_5601-1987";
		public override global::SBChSConvBase.TPlCharset.MetaClass GetMetaClass() => MetaClass.fInstance;
		new public class MetaClass : global::SBChSConvBase.TPlTableCharset.MetaClass
		{
			internal static new readonly MetaClass fInstance = new MetaClass();
			new public static MetaClass Instance => fInstance;
			public override global::System.Type ActualType => typeof(TPlKS_X_1001);
		}
	}
}
