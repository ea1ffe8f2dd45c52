// Stands in for the unit SBX509, which the repo lacks: only what the SB*/cs* code calls.
namespace SBX509
{
	internal partial class TElX509Certificate
	{
		public TElX509Certificate() { }
		public global::SBPublicKeyCrypto.TElPublicKeyMaterial KeyMaterial;
		/// <summary>
		/// Loading and saving throw in this stub, and fields such as CertificateBinary,
		/// CertificateSize and PrivateKeyExists are plain fields that no loaded certificate fills.
		/// </summary>
		public void LoadFromBuffer(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public TElX509Certificate(global::SBUtils.TSBComponentBase a1) { }
		public void LoadFromBuffer(byte[] a1) => throw new System.NotImplementedException();
		public void LoadKeyFromBuffer(byte[] a1) => throw new System.NotImplementedException();
		public int CertificateSize;
		public byte[] CertificateBinary;
		public void SaveKeyToBuffer(ref byte[] a1, ref int a2) => throw new System.NotImplementedException();
		public object PublicKeyAlgorithmIdentifier;
		public int PublicKeyAlgorithm;
		public bool PrivateKeyExists;
		public void GetRSAParams(ref byte[] a1, ref int a2, ref byte[] a3, ref int a4) => throw new System.NotImplementedException();
		public string StorageName;
		public TElX509Certificate(object a1) { }
		public global::SBCryptoProv.TElCustomCryptoProvider CryptoProvider;
		public global::SBWinCertStorage.TElWinCertStorage CertStorage;
		public global::System.IntPtr CertHandle;
		public int BelongsTo;
		public global::SBCryptoProv.TElCustomCryptoProviderManager CryptoProviderManager;
		public void Clone(global::SBX509.TElX509Certificate a1, bool a2) => throw new System.NotImplementedException();
		public global::SBRDN.TElRelativeDistinguishedName IssuerRDN;
		public dynamic SerialNumber;
		public object SubjectRDN;
		public global::SBCookieMgr.TElCookie Extensions;
		public global::SBTypes.TMessageDigest160 GetKeyHashSHA1() => throw new System.NotImplementedException();
		public global::SBTypes.TMessageDigest160 GetHashSHA1() => throw new System.NotImplementedException();
		public void Free() => throw new System.NotImplementedException();
		public string FName;
		public global::SBXMLCore.TElXMLDOMElement SaveToXML(global::SBXMLCore.TElXMLDOMDocument a1, object a2) => throw new System.NotImplementedException();
		public object GetHashMD5() => throw new System.NotImplementedException();
		public global::SBXMLCore.TElXMLDOMElement SaveToXML(global::SBXMLCore.TElXMLDOMDocument a1) => throw new System.NotImplementedException();
	}

	internal partial class TElX509CertificateChain
	{
		public TElX509CertificateChain() { }
		public int Count;
		/// <summary>
		/// The getter throws and the setter discards its value; Count is a plain field that adding
		/// certificates never changes.
		/// </summary>
		public global::SBX509.TElX509Certificate this[int i] { get => throw new System.NotImplementedException(); set { } }
	}

	internal partial class TElX509CertificateValidator
	{
		public TElX509CertificateValidator() { }
		public bool UseSystemStorages;
		public bool IgnoreSystemTrust;
		public bool CheckCRL;
		public bool CheckOCSP;
		public bool OfflineMode;
		public bool MandatoryCRLCheck;
		public bool MandatoryOCSPCheck;
		public bool MandatoryRevocationCheck;
		public bool CheckValidityPeriodForTrusted;
		public bool IgnoreCAKeyUsage;
		public bool ValidateInvalidCertificates;
		public bool ForceCompleteChainValidationForTrusted;
		public bool ImplicitlyTrustSelfSignedCertificates;
		public void AddKnownCertificates(global::SBCustomCertStorage.TElCustomCertStorage a1) => throw new System.NotImplementedException();
		public void AddKnownCRLs(global::SBCRLStorage.TElCustomCRLStorage a1) => throw new System.NotImplementedException();
		public void AddKnownOCSPResponses(global::SBOCSPClient.TElOCSPResponse a1) => throw new System.NotImplementedException();
		public global::SBCertValidator.TSBCACertificateNeededEvent OnCACertificateNeeded;
		public void AddTrustedCertificates(global::SBCustomCertStorage.TElCustomCertStorage a1) => throw new System.NotImplementedException();
		public bool CacheValidationResults;
		public void Validate(global::SBX509.TElX509Certificate a1, global::SBCustomCertStorage.TElCustomCertStorage a2, bool a3, object a4, ref global::SBCertValidator.TSBCertificateValidity a5, ref int a6) => throw new System.NotImplementedException();
		public dynamic UsedCertificates;
		public dynamic UsedCRLs;
		public dynamic UsedOCSPResponses;
	}

}
