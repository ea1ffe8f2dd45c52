// Stands in for the unit SBSymmetricCrypto, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSymmetricCrypto
{
	internal partial class TEl3DESSymmetricCrypto
	{
		public TEl3DESSymmetricCrypto() { }
		/// <summary>
		/// The constructor ignores all four arguments, so KeyMaterial and Padding start as null.
		/// </summary>
		public TEl3DESSymmetricCrypto(int a1, object a2, global::SBCryptoProv.TElCustomCryptoProviderManager a3, object a4) { }
		public object Padding;
		public int BlockSize;
		public global::SBSymmetricCrypto.TElSymmetricKeyMaterial KeyMaterial;
		/// <summary>
		/// Decrypt throws NotImplementedException here rather than transforming the buffer.
		/// </summary>
		public void Decrypt(byte[] a1, int a2, int a3, ref byte[] a4, int a5, ref int a6) => throw new System.NotImplementedException();
	}

	internal partial class TElSymmetricCrypto
	{
		public TElSymmetricCrypto() { }
		public global::SBSymmetricCrypto.TElSymmetricKeyMaterial KeyMaterial;
		public void Encrypt(byte[] a1, int a2, int a3, ref byte[] a4, int a5, ref int a6) => throw new System.NotImplementedException();
		public bool IsStreamCipher;
		public int BlockSize;
		public byte[] Nonce;
		public void EncryptAEAD(byte[] a1, int a2, int a3, byte[] a4, int a5, int a6, ref byte[] a7, int a8, ref int a9) => throw new System.NotImplementedException();
		public int TagSize;
		public object Padding;
		public void DecryptAEAD(byte[] a1, int a2, int a3, byte[] a4, int a5, int a6, ref byte[] a7, int a8, ref int a9) => throw new System.NotImplementedException();
		public void Decrypt(byte[] a1, int a2, int a3, ref byte[] a4, int a5, ref int a6) => throw new System.NotImplementedException();
		public void EncryptUpdate(object a1, int a2, int a3, ref byte[] a4, int a5, ref int a6) => throw new System.NotImplementedException();
	}

	internal partial class TElSymmetricCryptoFactory
	{
		public TElSymmetricCryptoFactory() { }
		public global::SBCryptoProv.TElCustomCryptoProviderManager CryptoProviderManager;
		/// <summary>
		/// CreateInstance throws NotImplementedException here instead of returning a cipher object.
		/// </summary>
		public global::SBSymmetricCrypto.TElSymmetricCrypto CreateInstance(int a1, object a2) => throw new System.NotImplementedException();
	}

	internal partial class TElSymmetricKeyMaterial
	{
		public TElSymmetricKeyMaterial() { }
		public byte[] Key;
		public byte[] IV;
		public TElSymmetricKeyMaterial(global::SBCryptoProv.TElCustomCryptoProvider a1) { }
		public TElSymmetricKeyMaterial(global::SBCryptoProv.TElCustomCryptoProviderManager a1, global::SBCryptoProv.TElCustomCryptoProvider a2) { }
		public void GenerateIV(int a1) => throw new System.NotImplementedException();
		public TElSymmetricKeyMaterial(global::SBCryptoProv.TElCustomCryptoProviderManager a1, object a2) { }
	}

	internal enum TSBSymmetricCipherPadding
	{
		cpPKCS5,
		cpNone
	}

	internal enum TSBSymmetricCryptoMode
	{
		cmCBC,
		cmGCM,
		cmDefault
	}

	internal enum TSBSymmetricEncryptionAlgorithm
	{
		seaTripleDES,
		seaAES,
		seaAESGCM,
		seaCamellia,
		seaDES,
		seaRC4,
		seaSEED
	}

}
