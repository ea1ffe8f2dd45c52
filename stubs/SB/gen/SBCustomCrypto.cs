// Stands in for the unit SBCustomCrypto, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCustomCrypto
{
	internal partial class TElKeyMaterial
	{
		public TElKeyMaterial() { }
	}

}
