// Stands in for the unit SBPublicKeyCrypto, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPublicKeyCrypto
{
	internal partial class EElPublicKeyCryptoError : global::System.Exception
	{
		/// <summary>
		/// The key-material and crypto classes only hold fields. Every sign, verify, encrypt,
		/// decrypt, load, save and assign call throws NotImplementedException, and the constructors
		/// ignore their arguments.
		/// </summary>
		public EElPublicKeyCryptoError() { }
		/// <summary>
		/// The error code and message are both dropped, so Message gives the default .NET exception
		/// text rather than a2.
		/// </summary>
		public EElPublicKeyCryptoError(int a1, string a2) { }
	}

	internal partial class TElDHPublicKeyCrypto
	{
		public TElDHPublicKeyCrypto() { }
		public object KeyMaterial;
		public object CryptoType;
		public void Encrypt(object a1, int a2, int a3, ref byte[] a4, int a5, ref int a6) => throw new System.NotImplementedException();
		public void Decrypt(object a1, int a2, int a3, ref byte[] a4, int a5, ref int a6) => throw new System.NotImplementedException();
	}

	internal partial class TElDSAKeyMaterial : global::SBPublicKeyCrypto.TElPublicKeyMaterial
	{
		public TElDSAKeyMaterial() { }
		public void Assign(object a1) => throw new System.NotImplementedException();
		public bool PublicKey;
		public void ImportPublicKey(byte[] a1, int a2, int a3, byte[] a4, int a5, int a6, byte[] a7, int a8, int a9, byte[] a10, int a11, int a12) => throw new System.NotImplementedException();
		/// <summary>
		/// The manager and provider arguments are ignored, so no key is bound to a provider and P,
		/// Q, G and Y start null.
		/// </summary>
		public TElDSAKeyMaterial(global::SBCryptoProv.TElCustomCryptoProviderManager a1, global::SBCryptoProv.TElCustomCryptoProvider a2) { }
		public byte[] P;
		public byte[] Q;
		public byte[] G;
		public byte[] Y;
	}

	internal partial class TElDSAPublicKeyCrypto
	{
		public TElDSAPublicKeyCrypto() { }
		public global::SBPublicKeyCrypto.TElDSAKeyMaterial KeyMaterial;
		public bool InputIsHash;
		public void SignDetached(byte[] a1, int a2, int a3, ref byte[] a4, int a5, ref int a6) => throw new System.NotImplementedException();
	}

	internal partial class TElECKeyMaterial : global::SBPublicKeyCrypto.TElPublicKeyMaterial
	{
		public TElECKeyMaterial() { }
		public bool PublicKey;
		public void Clear() => throw new System.NotImplementedException();
		public byte[] CurveOID;
		public int FieldType;
		public byte[] P;
		public int M;
		public int K1;
		public int K2;
		public int K3;
		public byte[] A;
		public byte[] B;
		public byte[] Base;
		public byte[] N;
		public int H;
		public int HashAlgorithm;
		public byte[] Seed;
		public void LoadPublic(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public byte[] X;
		public byte[] Y;
		public byte[] QX;
		public byte[] QY;
		public void SavePublic(ref object a1, int a2, ref int a3) => throw new System.NotImplementedException();
		public TElECKeyMaterial(global::SBCryptoProv.TElCustomCryptoProviderManager a1, global::SBCryptoProv.TElCustomCryptoProvider a2) { }
		public void Assign(object a1) => throw new System.NotImplementedException();
	}

	internal partial class TElGOST2001KeyMaterial : global::SBPublicKeyCrypto.TElPublicKeyMaterial
	{
		public TElGOST2001KeyMaterial() { }
		public bool PublicKey;
		public void Assign(object a1) => throw new System.NotImplementedException();
		public void LoadPublic(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public byte[] ParamSet;
		public byte[] DigestParamSet;
		public byte[] EncryptionParamSet;
		public TElGOST2001KeyMaterial(global::SBCryptoProv.TElCustomCryptoProviderManager a1, global::SBCryptoProv.TElCustomCryptoProvider a2) { }
		public byte[] Q;
	}

	internal partial class TElGOST2001PublicKeyCrypto : global::SBPublicKeyCrypto.TElPublicKeyCrypto
	{
		public TElGOST2001PublicKeyCrypto() { }
		public TElGOST2001PublicKeyCrypto(global::SBCryptoProv.TElCustomCryptoProviderManager a1, global::SBCryptoProv.TElCustomCryptoProvider a2) { }
		public TElGOST2001PublicKeyCrypto(global::SBCryptoProv.TElCustomCryptoProviderManager a1, object a2) { }
	}

	internal partial class TElGOST94KeyMaterial : global::SBPublicKeyCrypto.TElPublicKeyMaterial
	{
		public TElGOST94KeyMaterial() { }
	}

	internal partial class TElGOST94PublicKeyCrypto : global::SBPublicKeyCrypto.TElPublicKeyCrypto
	{
		public TElGOST94PublicKeyCrypto() { }
		public TElGOST94PublicKeyCrypto(global::SBCryptoProv.TElCustomCryptoProviderManager a1, global::SBCryptoProv.TElCustomCryptoProvider a2) { }
		public TElGOST94PublicKeyCrypto(global::SBCryptoProv.TElCustomCryptoProviderManager a1, object a2) { }
	}

	internal partial class TElPGPCustomPublicKey
	{
		public TElPGPCustomPublicKey() { }
		public global::SBPublicKeyCrypto.TElPublicKeyMaterial ExportKeyMaterial() => throw new System.NotImplementedException();
		public byte[] KeyID() => throw new System.NotImplementedException();
	}

	internal partial class TElPGPPublicKey : global::SBPublicKeyCrypto.TElPGPCustomPublicKey
	{
		public TElPGPPublicKey() { }
		public global::SBPGPKeys.TElPGPCustomSecretKey SecretKey;
	}

	internal partial class TElPublicKeyCrypto
	{
		public TElPublicKeyCrypto() { }
		public global::SBPublicKeyCrypto.TElPublicKeyMaterial KeyMaterial;
		public object InputEncoding;
		public object OutputEncoding;
		public bool InputIsHash;
		public int HashAlgorithm;
		public global::SBPublicKeyCrypto.TSBPublicKeyVerificationResult VerifyDetached(byte[] a1, int a2, int a3, byte[] a4, int a5, int a6) => throw new System.NotImplementedException();
		public void SignDetached(byte[] a1, int a2, int a3, ref byte[] a4, int a5, ref int a6) => throw new System.NotImplementedException();
	}

	internal partial class TElPublicKeyMaterial
	{
		public TElPublicKeyMaterial() { }
		public object Algorithm;
		public void SaveParameters(global::SBAlgorithmIdentifier.TElAlgorithmIdentifier a1) => throw new System.NotImplementedException();
		public void SavePublic(ref byte[] a1, int a2, ref int a3) => throw new System.NotImplementedException();
	}

	internal partial class TElRemoteSigningParams
	{
		public TElRemoteSigningParams() { }
		public int CertificateIndex;
	}

	internal partial class TElRSAKeyMaterial : global::SBPublicKeyCrypto.TElPublicKeyMaterial
	{
		public TElRSAKeyMaterial() { }
		public int HashAlgorithm;
		public bool RawPublicKey;
		public void Assign(object a1) => throw new System.NotImplementedException();
		public object StrLabel;
		public bool PublicKey;
		public int MGFAlgorithm;
		public int SaltSize;
		public int TrailerField;
		public bool PEMEncode;
		public void LoadPublic(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public TElRSAKeyMaterial(global::SBCryptoProv.TElCustomCryptoProviderManager a1, global::SBCryptoProv.TElCustomCryptoProvider a2) { }
		public byte[] PublicModulus;
		public byte[] PublicExponent;
	}

	internal partial class TElRSAPublicKeyCrypto
	{
		public TElRSAPublicKeyCrypto() { }
		public object KeyMaterial;
		public object CryptoType;
		public void Encrypt(object a1, int a2, int a3, ref byte[] a4, int a5, ref int a6) => throw new System.NotImplementedException();
		public TElRSAPublicKeyCrypto(int a1, global::SBCryptoProv.TElCustomCryptoProviderManager a2, global::SBCryptoProv.TElCustomCryptoProvider a3) { }
		public object InputEncoding;
		public object OutputEncoding;
		public bool InputIsHash;
		public bool UseAlgorithmPrefix;
		public int HashAlgorithm;
		public global::SBPublicKeyCrypto.TSBPublicKeyVerificationResult VerifyDetached(byte[] a1, int a2, int a3, byte[] a4, int a5, int a6) => throw new System.NotImplementedException();
		public void SignDetached(byte[] a1, int a2, int a3, ref byte[] a4, int a5, ref int a6) => throw new System.NotImplementedException();
		public TElRSAPublicKeyCrypto(global::SBCryptoProv.TElCustomCryptoProviderManager a1, global::SBCryptoProv.TElCustomCryptoProvider a2) { }
		public TElRSAPublicKeyCrypto(global::SBCryptoProv.TElCustomCryptoProvider a1) { }
		public TElRSAPublicKeyCrypto(byte[] a1, global::SBCryptoProv.TElCustomCryptoProvider a2) { }
		public void Decrypt(byte[] a1, int a2, int a3, ref byte[] a4, int a5, ref int a6) => throw new System.NotImplementedException();
		public TElRSAPublicKeyCrypto(int a1, global::SBCryptoProv.TElCustomCryptoProviderManager a2, object a3) { }
	}

	internal enum TSBDHPublicKeyCryptoType
	{
		dhpktRaw
	}

	internal enum TSBPublicKeyCryptoEncoding
	{
		pkeBinary
	}

	internal enum TSBPublicKeyVerificationResult
	{
		pkvrSuccess
	}

	internal delegate void TSBRawPublicKeyValidateEvent(object Sender);

	internal enum TSBRSAPublicKeyCryptoType
	{
		rsapktPKCS1,
		rsapktPSS,
		rsapktSSL3,
		rsapktOAEP
	}

}
