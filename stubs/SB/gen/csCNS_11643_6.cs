// Stands in for the unit csCNS_11643_6, which the repo lacks: only what the SB*/cs* code calls.
namespace csCNS_11643_6
{
	internal partial class TPlCNS_11643_6
	{
		public TPlCNS_11643_6() { }
		internal partial class MetaClass
		{
			public MetaClass() { }
			public static global::SBChSConvBase.TPlCharset.MetaClass Instance;
		}

	}

}
