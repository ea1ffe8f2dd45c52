// Stands in for the unit SBHashFunction, which the repo lacks: only what the SB*/cs* code calls.
namespace SBHashFunction
{
	// Hashes through System.Security.Cryptography. The code names SHA-1 as 28929 and MD5 as 28930.
	internal partial class TElHashFunction
	{
		public int Algorithm;
		global::System.Security.Cryptography.HashAlgorithm FHash;
		public TElHashFunction() { }
		public TElHashFunction(int a1) { Algorithm = a1; Reset(); }
		public TElHashFunction(int a1, global::SBCryptoProv.TElCustomCryptoProvider a2) : this(a1) { }
		// The second argument is the parameters (TElCPParameters) or the HMAC key (TElHMACKeyMaterial).
		public TElHashFunction(int a1, object a2, global::SBCryptoProv.TElCustomCryptoProviderManager a3, global::SBCryptoProv.TElCustomCryptoProvider a4) : this(a1) { }
		static global::System.Security.Cryptography.HashAlgorithm Create(int a1)
		{
			switch (a1)
			{
				case 28929: return global::System.Security.Cryptography.SHA1.Create();
				case 28930: return global::System.Security.Cryptography.MD5.Create();
				default: throw new global::System.NotSupportedException("Hash algorithm " + a1);
			}
		}
		public void Reset() { FHash = Create(Algorithm); FHash.Initialize(); }
		public void Update(byte[] a1, int a2, int a3) => FHash.TransformBlock(a1, a2, a3, null, 0);
		public void Update(byte[] a1) => Update(a1, 0, a1.Length);
		public void UpdateStream(global::System.IO.Stream a1, long a2)
		{
			var b = new byte[65536];
			for (int n; a2 > 0 && (n = a1.Read(b, 0, (int)global::System.Math.Min(b.Length, a2))) > 0; a2 -= n) Update(b, 0, n);
		}
		public byte[] Finish() { FHash.TransformFinalBlock(new byte[0], 0, 0); return FHash.Hash; }
		public static byte[] Hash(int a1, byte[] a2, int a3, int a4) { using (var h = Create(a1)) return h.ComputeHash(a2, a3, a4); }
		public void Free() => FHash?.Dispose();
	}

	internal partial class TElHMACKeyMaterial
	{
		public TElHMACKeyMaterial() { }
		public TElHMACKeyMaterial(global::SBCryptoProv.TElCustomCryptoProvider a1) { }
		public TElHMACKeyMaterial(global::SBCryptoProv.TElCustomCryptoProviderManager a1, global::SBCryptoProv.TElCustomCryptoProvider a2) { }
	}

}
