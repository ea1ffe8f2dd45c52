// Stands in for the unit SBCryptoProvManager, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCryptoProvManager
{
	internal partial class __Global
	{
		public __Global() { }
		public static global::SBCryptoProv.TElCustomCryptoProviderManager DefaultCryptoProviderManager() => throw new System.NotImplementedException();
	}

}
