// Stands in for the unit SBHashFunction, which the repo lacks: only what the SB*/cs* code calls.
namespace SBHashFunction
{
	internal partial class TElHashFunction
	{
		public TElHashFunction() { }
		public TElHashFunction(int a1) { }
		public void Update(object a1, int a2, object a3) => throw new System.NotImplementedException();
		public byte[] Finish() => throw new System.NotImplementedException();
		public void Reset() => throw new System.NotImplementedException();
		public void UpdateStream(global::System.IO.Stream a1, long a2) => throw new System.NotImplementedException();
		public static byte[] Hash(int a1, byte[] a2, int a3, int a4) => throw new System.NotImplementedException();
		public TElHashFunction(int a1, global::SBCryptoProv.TElCustomCryptoProvider a2) { }
		public void Update(byte[] a1) => throw new System.NotImplementedException();
		public int Algorithm;
		// The second argument is the parameters (TElCPParameters) or the HMAC key (TElHMACKeyMaterial).
		public TElHashFunction(int a1, object a2, global::SBCryptoProv.TElCustomCryptoProviderManager a3, global::SBCryptoProv.TElCustomCryptoProvider a4) { }
		public void Free() => throw new System.NotImplementedException();
	}

	internal partial class TElHMACKeyMaterial
	{
		public TElHMACKeyMaterial() { }
		public TElHMACKeyMaterial(global::SBCryptoProv.TElCustomCryptoProvider a1) { }
		public TElHMACKeyMaterial(global::SBCryptoProv.TElCustomCryptoProviderManager a1, global::SBCryptoProv.TElCustomCryptoProvider a2) { }
	}

}
