// Stands in for the unit SBSSLClient, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLClient
{
	internal partial class __Global
	{
		/// <summary>
		/// None of these suite tables is ever filled in this stub, so each one stays null.
		/// </summary>
		public static byte[] SSL3ContentTypes;
		public static byte[] SSL3HandshakeTypes;
		public static dynamic SSL2Suites;
		public static global::SBSSLCommon.TSBEncryptAlgorithm[] SSL2SuitesEncryptions;
		public static bool[] SSL2SuitesExportables;
		public static dynamic SSL3Suites;
		public static global::SBSSLCommon.TSBEncryptAlgorithm[] SSL3SuitesEncryptions;
		public static global::SBSSLCommon.TSBKeyExchangeAlgorithm[] SSL3SuitesExchanges;
		public static global::SBSSLCommon.TSBSignatureAlgorithm[] SSL3SuitesSignatures;
		public static global::SBSSLCommon.TSBDigestAlgorithm[] SSL3SuitesDigests;
		public static bool[] SSL3SuitesExportables;
		public static dynamic TLS1Suites;
		public static global::SBSSLCommon.TSBEncryptAlgorithm[] TLS1SuitesEncryptions;
		public static global::SBSSLCommon.TSBKeyExchangeAlgorithm[] TLS1SuitesExchanges;
		public static global::SBSSLCommon.TSBSignatureAlgorithm[] TLS1SuitesSignatures;
		public static global::SBSSLCommon.TSBDigestAlgorithm[] TLS1SuitesDigests;
		public static bool[] TLS1SuitesExportables;
	}

	internal enum TClientCertificateType
	{
		ccRSA
	}

	partial class TElSSLClient
	{
		public global::SBSSLCommon.TSSL2CipherSuite[] FSSL2ClientCipherSuites;
		public global::SBSSLCommon.TSSL2CipherSuite[] FSSL2ServerCipherSuites;
		public global::SBSSLCommon.TSSL2CipherSuite FSSL2CurrentCipherSuite;
		/// <summary>
		/// Every method of TElSSLClient here throws NotImplementedException, and both constructors
		/// ignore their arguments, so nothing can drive a handshake.
		/// </summary>
		public void SSL3AddToHash(byte[] a1) => throw new System.NotImplementedException();
		public void SSL3PreCalculateKeys() => throw new System.NotImplementedException();
		public void SSL3CalculateKeys() => throw new System.NotImplementedException();
		public void SSL3CalculateFinishedDigest(object a1, ref byte[] a2) => throw new System.NotImplementedException();
		public void SSL3CalculateMACData(byte[] a1, object a2, object a3, ref byte[] a4, ref int a5) => throw new System.NotImplementedException();
		public void DoError(object a1, bool a2, bool a3) => throw new System.NotImplementedException();
		public void SSL3DecryptRecord(byte[] a1, ref byte[] a2) => throw new System.NotImplementedException();
		public bool SSL3VerifyMAC(byte[] a1, object a2) => throw new System.NotImplementedException();
		public void SSL3ParseOnHandshakeLayer(byte[] a1) => throw new System.NotImplementedException();
		public void SSL3ParseOnChangeCipherSpecLayer() => throw new System.NotImplementedException();
		public void SSL3ParseApplicationData(byte[] a1) => throw new System.NotImplementedException();
		public global::SBCryptoProv.TElCustomCryptoKey FDHParams;
		public global::SBCryptoProv.TElCustomCryptoKey FECParams;
		public byte[] FECKey;
		public global::SBCryptoProv.TElCustomCryptoKey FSRPParams;
		public TElSSLClient(global::System.ComponentModel.Component a1) { }
		public TElSSLClient() { }
		public void DataAvailable() => throw new System.NotImplementedException();
	}

}
