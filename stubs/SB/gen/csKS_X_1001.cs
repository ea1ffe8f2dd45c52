// Stands in for the unit csKS_X_1001, which the repo lacks: only what the SB*/cs* code calls.
namespace csKS_X_1001
{
	internal partial class TPlKS_X_1001
	{
		public TPlKS_X_1001() { }
		internal partial class MetaClass
		{
			public MetaClass() { }
			public static global::SBChSConvBase.TPlCharset.MetaClass Instance;
		}

	}

}
