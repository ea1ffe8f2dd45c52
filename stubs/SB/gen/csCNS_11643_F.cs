// Stands in for the unit csCNS_11643_F, which the repo lacks: only what the SB*/cs* code calls.
namespace csCNS_11643_F
{
	internal partial class TPlCNS_11643_F
	{
		public TPlCNS_11643_F() { }
		internal partial class MetaClass
		{
			public MetaClass() { }
			public static global::SBChSConvBase.TPlCharset.MetaClass Instance;
		}

	}

}
