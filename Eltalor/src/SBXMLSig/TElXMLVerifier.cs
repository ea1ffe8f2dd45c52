/*
 * Verifies XML digital signatures held in a DOM tree. Load finds a Signature element, or an
 * AuthSignature element in the second namespace it checks. It parses that element, keeps the
 * canonical UTF-8 bytes of SignedInfo, maps the SignatureMethod URI to an HMAC or public-key
 * method code, resolves each reference's target node and classifies the signature as enveloped,
 * enveloping or detached. ValidateSignature checks SignatureValue over the stored bytes, either
 * with HMACKey or by key-material type, and sets KeyDataNeeded when a usable key is absent;
 * ValidateReference recomputes digests. Load must run before the validation methods and
 * RemoveSignature, because they all read the state it fills.
 */
#pragma warning disable 1591

namespace SBXMLSig
{
	using System;

	using SBUtils;
	using SBTypes;
	using SBStrUtils;
	using SBCryptoProv;
	using SBPublicKeyCrypto;
	using SBX509;
	using SBXMLCore;
	using SBXMLDefs;
	using SBXMLSec;
	using SBXMLUtils;
	using SBXMLAdESIntf;

	[PopulateAsyncMethods(true)]
	[System.ComponentModel.ToolboxItem(true)]
internal partial class TElXMLVerifier : TElXMLSigProcessor 
	{
		/// <summary>
		/// Selects which branch ValidateSignature takes: the HMAC branch compares a recomputed MAC,
		/// while the signature branch verifies with public key material.
		/// </summary>
		private const short SignatureMethodTypeSignature = 0;
		private const short SignatureMethodTypeHMAC = 1;

		/// <summary>
		/// MAC codes stored in FMACMethod by Load and handed unchanged to CalculateHMAC, so they
		/// must match the codes that method expects.
		/// </summary>
		private const short MACMethodMD5 = 0;
		private const short MACMethodSHA1 = 1;
		private const short MACMethodSHA224 = 2;
		private const short MACMethodSHA256 = 3;
		private const short MACMethodSHA384 = 4;
		private const short MACMethodSHA512 = 5;
		private const short MACMethodRIPEMD160 = 6;

		/// <summary>
		/// Signature method codes stored in FSignatureMethod and passed to SBXMLSec helpers such as
		/// GetDigestMethodFromSignatureMethod. Changing a value changes which digest and algorithm
		/// those helpers pick.
		/// </summary>
		private const short MethodDSS = 0;
		private const short MethodRSAMD5 = 1;
		private const short MethodRSASHA1 = 2;
		private const short MethodRSASHA256 = 3;
		private const short MethodRSASHA384 = 4;
		private const short MethodRSASHA512 = 5;
		private const short MethodRSARIPEMD160 = 6;
		private const short MethodECDSASHA1 = 7;
		private const short MethodGOST94 = 8;
		private const short MethodGOST2001 = 9;
		private const short MethodRSASHA224 = 10;
		private const short MethodRSAWhirlpool = 11;
		private const short MethodDSASHA256 = 12;
		private const short MethodECDSASHA224 = 13;
		private const short MethodECDSASHA256 = 14;
		private const short MethodECDSASHA384 = 15;
		private const short MethodECDSASHA512 = 16;
		private const short MethodECDSARIPEMD160 = 17;
		private const short MethodECDSAWhirlpool = 18;
		private const short MethodRSAPSS = 19;
		private const short MethodMD5RSAMGF1 = 20;
		private const short MethodSHA1RSAMGF1 = 21;
		private const short MethodSHA224RSAMGF1 = 22;
		private const short MethodSHA256RSAMGF1 = 23;
		private const short MethodSHA384RSAMGF1 = 24;
		private const short MethodSHA512RSAMGF1 = 25;
		private const short MethodRIPEMD160RSAMGF1 = 26;
		private const short MethodWhirlpoolRSAMGF1 = 27;

		/// <summary>
		/// Bit flags combined with OR into FSignatureType. For example, one reference with URI=""
		/// plus one local ID found inside the signature yields 4 | 2 = 6. Detached is assigned, not
		/// OR-ed.
		/// </summary>
		private const short SignatureTypeDetached = 1;
		private const short SignatureTypeEnveloping = 2;
		private const short SignatureTypeEnveloped = 4;

		/// <summary>
		/// Digest method code that VerifyGOST passes to CalculateDigest together with the signature
		/// method parameters.
		/// </summary>
		private const short DigestMethodGOST = 8;
		private const int HashAlgorithmGOST = 28940;
		private const int RSAAlgorithmPKCS1 = 0;
		private const int RSAAlgorithmPSS = 11;
		/// <summary>
		/// DOM node type of an element node; RemoveSignature uses it so that only elements are
		/// tested against the qualifying-property names.
		/// </summary>
		private const int ElementNodeType = 1;

		private const string LicenseErrorMessage = "Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.";

		/// <summary>
		/// Optional processor set by the caller. When it is not null, Load calls its Load(this)
		/// once the references are set and before the signature type is worked out.
		/// </summary>
		protected TElXAdESVerifier FXAdESProcessor;
		/// <summary>
		/// Caller-supplied key for HMAC signatures. It must be set before ValidateSignature, or
		/// that call returns false and sets FKeyDataNeeded.
		/// </summary>
		protected TElXMLKeyInfoHMACData FHMACKey;
		protected short FSignatureType;
		/// <summary>
		/// Reset to false at the start of ValidateSignature and set to true only when the required
		/// key is missing or of the wrong type. This lets a caller tell that case apart from a
		/// failed check and retry after supplying a key.
		/// </summary>
		protected bool FKeyDataNeeded;

		/// <summary>
		/// Returns the verifier to its unloaded state so that a repeated Load starts clean. The
		/// reference list is freed only when this object owns it; otherwise it belongs to the
		/// signature and is only dropped.
		/// </summary>
		protected  void Clear()
		{
			object temp;
			if (FOwnReferences)
			{
				temp = FReferences;
				SBUtils.__Global.FreeAndNil(ref temp);
				FReferences = (TElXMLReferenceList)temp;
			}
			else
			{
				FReferences = null;
			}
			FOwnReferences = false;
			FKeyName = SBXMLDefs.__Global.EmptyXMLString;
			// An empty FSignedInfo makes ValidateSignature return false at once, until Load
			// captures new bytes.
			SBUtils.__Global.SetLength(ref FSignedInfo, 0);
			temp = FSignature;
			SBUtils.__Global.FreeAndNil(ref temp);
			FSignature = (TElXMLSignature)temp;
			ClearSignatureMethodParameters();
			FSignatureType = 0;
			FKeyDataNeeded = false;
		}

		/// <summary>
		/// Hashes Buf with the GOST digest method, using the signature method parameters, and
		/// verifies Sig against that hash. MethodGOST94 picks the GOST94 engine and every other
		/// value picks the GOST2001 engine, so callers must pass only these two codes.
		/// </summary>
		protected  TSBPublicKeyVerificationResult VerifyGOST(byte[] Buf, byte[] Sig, TElPublicKeyMaterial KeyMaterial, short AMethod, TElXMLAlgorithmParameters Parameters)
		{
			byte[] digest = SBXMLSec.__Global.CalculateDigest(Buf, DigestMethodGOST, Parameters, FCryptoProviderManager, (TElCustomCryptoProvider)null);
			TElPublicKeyCrypto crypto;
			if (AMethod == MethodGOST94)
			{
				crypto = new TElGOST94PublicKeyCrypto(FCryptoProviderManager, (TElCustomCryptoProvider)null);
			}
			else
			{
				crypto = new TElGOST2001PublicKeyCrypto(FCryptoProviderManager, (TElCustomCryptoProvider)null);
			}
			try
			{
				crypto.KeyMaterial = KeyMaterial;
				crypto.InputEncoding = TSBPublicKeyCryptoEncoding.pkeBinary;
				crypto.OutputEncoding = TSBPublicKeyCryptoEncoding.pkeBinary;
				// The engine receives a hash that is already computed, so InputIsHash stops it
				// from hashing the digest a second time.
				crypto.InputIsHash = true;
				crypto.HashAlgorithm = HashAlgorithmGOST;
				return crypto.VerifyDetached(digest, 0, digest != null ? digest.Length : 0, Sig, 0, Sig != null ? Sig.Length : 0);
			}
			finally
			{
				// The finally block frees the engine and the digest whether verification returns
				// or throws.
				object temp = crypto;
				SBUtils.__Global.FreeAndNil(ref temp);
				SBUtils.__Global.ReleaseArray(ref digest);
			}
		}

		/// <summary>
		/// Hashes Buf and verifies Sig as an RSA signature. PKCS#1 v1.5 methods select
		/// RSAAlgorithmPKCS1 and every PSS or MGF1 method selects RSAAlgorithmPSS. For example,
		/// MethodSHA256RSAMGF1 takes the PSS path with the digest method that
		/// GetDigestMethodFromSignatureMethod returns for that code.
		/// </summary>
		protected  TSBPublicKeyVerificationResult VerifyRSA(byte[] Buf, byte[] Sig, TElRSAKeyMaterial KeyMaterial, short AMethod)
		{
			short digestMethod = SBXMLSec.__Global.GetDigestMethodFromSignatureMethod(AMethod);
			// The generic rsa-pss URI names no hash, so the digest method comes from the hash
			// algorithm already set on the key material.
			if (AMethod == MethodRSAPSS)
			{
				digestMethod = SBXMLSec.__Global.HashAlgorithmToDigestMethod(KeyMaterial.HashAlgorithm);
			}
			byte[] digest = SBXMLSec.__Global.CalculateDigest(Buf, digestMethod, FCryptoProviderManager, (TElCustomCryptoProvider)null);
			int algorithm;
			switch (AMethod)
			{
				case MethodRSAMD5:
				case MethodRSASHA1:
				case MethodRSASHA256:
				case MethodRSASHA384:
				case MethodRSASHA512:
				case MethodRSARIPEMD160:
				case MethodRSASHA224:
				case MethodRSAWhirlpool:
					algorithm = RSAAlgorithmPKCS1;
					break;
				case MethodRSAPSS:
				case MethodMD5RSAMGF1:
				case MethodSHA1RSAMGF1:
				case MethodSHA224RSAMGF1:
				case MethodSHA256RSAMGF1:
				case MethodSHA384RSAMGF1:
				case MethodSHA512RSAMGF1:
				case MethodRIPEMD160RSAMGF1:
				case MethodWhirlpoolRSAMGF1:
					algorithm = RSAAlgorithmPSS;
					break;
				default:
					throw new EElXMLSecurityError(725779, "Signature method not supported for this type of the certificate.");
			}
			TElRSAPublicKeyCrypto crypto = new TElRSAPublicKeyCrypto(algorithm, FCryptoProviderManager, (TElCustomCryptoProvider)null);
			try
			{
				crypto.KeyMaterial = KeyMaterial;
				crypto.InputEncoding = TSBPublicKeyCryptoEncoding.pkeBinary;
				crypto.OutputEncoding = TSBPublicKeyCryptoEncoding.pkeBinary;
				crypto.InputIsHash = true;
				// The engine works on the precomputed digest, with the hash algorithm identified
				// through UseAlgorithmPrefix and HashAlgorithm, which is derived from the same
				// digestMethod used for hashing.
				crypto.UseAlgorithmPrefix = true;
				if (algorithm == RSAAlgorithmPSS)
				{
					crypto.CryptoType = TSBRSAPublicKeyCryptoType.rsapktPSS;
				}
				else
				{
					crypto.CryptoType = TSBRSAPublicKeyCryptoType.rsapktPKCS1;
				}
				crypto.HashAlgorithm = SBXMLSec.__Global.DigestMethodToHashAlgorithm(digestMethod);
				return crypto.VerifyDetached(digest, 0, digest != null ? digest.Length : 0, Sig, 0, Sig != null ? Sig.Length : 0);
			}
			finally
			{
				object temp = crypto;
				SBUtils.__Global.FreeAndNil(ref temp);
				SBUtils.__Global.ReleaseArray(ref digest);
			}
		}

		/// <summary>
		/// Starts with no HMAC key, no XAdES processor and no signature type; Load fills the rest.
		/// </summary>
		public TElXMLVerifier(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FHMACKey = null;
			FSignatureType = 0;
			FKeyDataNeeded = false;
			FXAdESProcessor = null;
		}

		public TElXMLVerifier() : this(default(System.ComponentModel.Component)) {}

		/// <summary>
		/// Only the references to the HMAC key and XAdES processor are cleared here, and neither
		/// object is freed, so they stay owned by the caller.
		/// </summary>
		public override void  Destroy()
		{
			FHMACKey = null;
			FXAdESProcessor = null;
			base.Destroy();
		}

		/// <summary>
		/// Parses a signature element and sets up every field the validation methods read. When
		/// Element is not itself a dsig Signature, a descendant Signature is searched for first and
		/// then an AuthSignature element in the second namespace. If neither is found,
		/// EElXMLSecurityError is thrown. An element that is already such an AuthSignature is used
		/// as it is.
		/// </summary>
		public void  Load(TElXMLDOMElement Element)
		{
			// Clear runs before the null check, so a failed Load still discards any previously
			// loaded signature.
			Clear();
			if (Element == null)
			{
				throw new EElXMLSecurityError(725003, "No XML element available.");
			}
			TElXMLDOMElement found;
			if (Element.LocalName != "Signature" || (Element.NamespaceURI != "http://www.w3.org/2000/09/xmldsig#" && Element.Prefix != "ds"))
			{
				found = SBXMLUtils.__Global.FindElementByName(Element, "Signature", "http://www.w3.org/2000/09/xmldsig#");
				if (found != null)
				{
					Element = found;
				}
				else if (Element.LocalName != "AuthSignature" || Element.NamespaceURI != "http://www.ebics.org/H003")
				{
					found = SBXMLUtils.__Global.FindElementByName(Element, "AuthSignature", "http://www.ebics.org/H003");
					if (found != null)
					{
						Element = found;
					}
					else
					{
						throw new EElXMLSecurityError(725009, "Invalid XML element.");
					}
				}
			}
			// The signature object is filled before the canonicalization settings are read,
			// because those settings come from its SignedInfo.
			Signature.LoadFromXML(Element);
			FCanonicalizationMethod = SBXMLUtils.__Global.URIToCanonicalizationMethod(Signature.SignedInfo.CanonicalizationMethod);
			FInclNSPrefixList = Signature.SignedInfo.InclusiveNamespacesPrefixList;
			FSignatureCompliance = Signature.SignatureCompliance;
			string text = null;
			try
			{
				found = SBXMLSec.__Global.FindChildElementSig(Element, "SignedInfo");
				if (found != null)
				{
					// SignedInfo is canonicalized with the method and prefix list it declares, and
					// the UTF-8 bytes become the exact input that ValidateSignature checks.
					text = found.GetOuterXMLCanonical(FCanonicalizationMethod, FInclNSPrefixList);
					FSignedInfo = SBStrUtils.__Global.StrToUTF8(text);
				}
				// Maps the SignatureMethod URI to a method type plus an HMAC or signature code.
				// Any URI not listed throws, so a loaded verifier always has a known method. The
				// RIPEMD-160 RSA branch accepts two URI spellings.
				text = Signature.SignedInfo.SignatureMethod.Algorithm;
				if (text == "http://www.w3.org/2001/04/xmldsig-more#hmac-md5")
				{
					FSignatureMethodType = SignatureMethodTypeHMAC;
					FMACMethod = MACMethodMD5;
				}
				else if (text == "http://www.w3.org/2000/09/xmldsig#hmac-sha1")
				{
					FSignatureMethodType = SignatureMethodTypeHMAC;
					FMACMethod = MACMethodSHA1;
				}
				else if (text == "http://www.w3.org/2001/04/xmldsig-more#hmac-sha224")
				{
					FSignatureMethodType = SignatureMethodTypeHMAC;
					FMACMethod = MACMethodSHA224;
				}
				else if (text == "http://www.w3.org/2001/04/xmldsig-more#hmac-sha256")
				{
					FSignatureMethodType = SignatureMethodTypeHMAC;
					FMACMethod = MACMethodSHA256;
				}
				else if (text == "http://www.w3.org/2001/04/xmldsig-more#hmac-sha384")
				{
					FSignatureMethodType = SignatureMethodTypeHMAC;
					FMACMethod = MACMethodSHA384;
				}
				else if (text == "http://www.w3.org/2001/04/xmldsig-more#hmac-sha512")
				{
					FSignatureMethodType = SignatureMethodTypeHMAC;
					FMACMethod = MACMethodSHA512;
				}
				else if (text == "http://www.w3.org/2001/04/xmldsig-more#hmac-ripemd160")
				{
					FSignatureMethodType = SignatureMethodTypeHMAC;
					FMACMethod = MACMethodRIPEMD160;
				}
				else if (text == "http://www.w3.org/2000/09/xmldsig#dsa-sha1")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodDSS;
				}
				else if (text == "http://www.w3.org/2000/09/xmldsig#rsa-sha1")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodRSASHA1;
				}
				else if (text == "http://www.w3.org/2001/04/xmldsig-more#rsa-md5")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodRSAMD5;
				}
				else if (text == "http://www.w3.org/2007/05/xmldsig-more#rsa-sha224")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodRSASHA224;
				}
				else if (text == "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodRSASHA256;
				}
				else if (text == "http://www.w3.org/2001/04/xmldsig-more#rsa-sha384")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodRSASHA384;
				}
				else if (text == "http://www.w3.org/2001/04/xmldsig-more#rsa-sha512")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodRSASHA512;
				}
				else if (text == "http://www.w3.org/2001/04/xmldsig-more#rsa-ripemd160" || text == "http://www.w3.org/2001/04/xmldsig-more/rsa-ripemd160")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodRSARIPEMD160;
				}
				else if (SBXMLDefs.__Global.xmlSignatureAlgorithmGOSTR341094_GOSTR3411.IsEqual(text))
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodGOST94;
				}
				else if (SBXMLDefs.__Global.xmlSignatureAlgorithmGOSTR34102001_GOSTR3411.IsEqual(text))
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodGOST2001;
				}
				else if (text == "http://www.w3.org/2007/05/xmldsig-more#rsa-whirlpool")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodRSAWhirlpool;
				}
				else if (text == "http://www.w3.org/2009/xmldsig11#dsa-sha256")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodDSASHA256;
				}
				else if (text == "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha1")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodECDSASHA1;
				}
				else if (text == "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha224")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodECDSASHA224;
				}
				else if (text == "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha256")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodECDSASHA256;
				}
				else if (text == "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha384")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodECDSASHA384;
				}
				else if (text == "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha512")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodECDSASHA512;
				}
				else if (text == "http://www.w3.org/2007/05/xmldsig-more#ecdsa-ripemd160")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodECDSARIPEMD160;
				}
				else if (text == "http://www.w3.org/2007/05/xmldsig-more#ecdsa-whirlpool")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodECDSAWhirlpool;
				}
				else if (text == "http://www.w3.org/2007/05/xmldsig-more#rsa-pss")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodRSAPSS;
				}
				else if (text == "http://www.w3.org/2007/05/xmldsig-more#md5-rsa-MGF1")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodMD5RSAMGF1;
				}
				else if (text == "http://www.w3.org/2007/05/xmldsig-more#sha1-rsa-MGF1")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodSHA1RSAMGF1;
				}
				else if (text == "http://www.w3.org/2007/05/xmldsig-more#sha224-rsa-MGF1")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodSHA224RSAMGF1;
				}
				else if (text == "http://www.w3.org/2007/05/xmldsig-more#sha256-rsa-MGF1")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodSHA256RSAMGF1;
				}
				else if (text == "http://www.w3.org/2007/05/xmldsig-more#sha384-rsa-MGF1")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodSHA384RSAMGF1;
				}
				else if (text == "http://www.w3.org/2007/05/xmldsig-more#sha512-rsa-MGF1")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodSHA512RSAMGF1;
				}
				else if (text == "http://www.w3.org/2007/05/xmldsig-more#ripemd160-rsa-MGF1")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodRIPEMD160RSAMGF1;
				}
				else if (text == "http://www.w3.org/2007/05/xmldsig-more#whirlpool-rsa-MGF1")
				{
					FSignatureMethodType = SignatureMethodTypeSignature;
					FSignatureMethod = MethodWhirlpoolRSAMGF1;
				}
				else
				{
					throw new EElXMLSecurityError(725780, "Unsupported signature algorithm.");
				}

				if (Signature.SignedInfo.SignatureMethod.Parameters != null)
				{
					// The parameters are cloned and marked as owned, so they remain usable
					// independently of the signature object's copy.
					FSignatureMethodParameters = Signature.SignedInfo.SignatureMethod.Parameters.Clone();
					FOwnSignatureMethodParameters = true;
				}
				FKeyName = Signature.KeyInfo.KeyName;
				// The list belongs to the signature, so FOwnReferences stays false and Clear will
				// not free it.
				FReferences = Signature.SignedInfo.References;
				FOwnReferences = false;
				if (FXAdESProcessor != null)
				{
					FXAdESProcessor.Load(this);
				}

				// Classifies the signature from its references. URI="" points to the whole
				// document and marks it enveloped. A local ID is first searched inside the
				// signature element: if found there it is enveloping, and otherwise it is
				// enveloped and searched across the whole document. External URIs leave the node
				// unresolved and add no flag.
				FSignatureType = 0;
				bool referencesResolved = false;
				if (FReferences != null)
				{
					int count = FReferences.Count;
					for (int i = 0; i < count; i++)
					{
						TElXMLReference reference = FReferences[i];
						if (string.IsNullOrEmpty(reference.URI) && reference.HasURI)
						{
							referencesResolved = true;
							FSignatureType |= SignatureTypeEnveloped;
							reference.URINode = Element.OwnerDocument.DocumentElement;
						}
						else if (SBXMLUtils.__Global.ExtractIdFromLocalURI(reference.URI, out text) && !string.IsNullOrEmpty(text))
						{
							reference.URINode = SBXMLUtils.__Global.FindElementById(Element, text);
							// References typed as manifests, signature properties or signed
							// properties are resolved only inside the signature element and do not
							// affect the signature type.
							if (reference.RefType != "http://www.w3.org/2000/09/xmldsig#Manifest" &&
								reference.RefType != "http://www.w3.org/2000/09/xmldsig#SignatureProperties" &&
								reference.RefType != "http://www.w3.org/2000/02/xmldsig#SignatureProperty" &&
								reference.RefType != "http://uri.etsi.org/01903/v1.1.1#SignedProperties" &&
								reference.RefType != "http://uri.etsi.org/01903/v1.2.2#SignedProperties" &&
								reference.RefType != "http://uri.etsi.org/01903#SignedProperties")
							{
								referencesResolved = true;
								if (reference.URINode != null)
								{
									FSignatureType |= SignatureTypeEnveloping;
								}
								else
								{
									FSignatureType |= SignatureTypeEnveloped;
									reference.URINode = SBXMLUtils.__Global.FindElementById(Element.OwnerDocument.DocumentElement, text);
								}
							}
						}
					}
				}
				// If no reference set a flag and the signature element hangs directly under the
				// document node, the type is overwritten with Detached. Otherwise it stays as
				// accumulated, possibly 0.
				if (!referencesResolved && Element.ParentNode is TElXMLDOMDocument)
				{
					FSignatureType = SignatureTypeDetached;
				}
			}
			finally
			{
				// The finally block releases the text buffer, which was reused for the canonical
				// XML, the algorithm URI and extracted IDs.
				SBUtils.__Global.ReleaseString(ref text);
			}
		}

		/// <summary>
		/// Checks SignatureValue over the SignedInfo bytes captured by Load. It returns false when
		/// nothing is loaded, when either byte array is empty, when a key is missing (with
		/// KeyDataNeeded set) or when the check fails. Reference digests are not checked here;
		/// ValidateReferences does that.
		/// </summary>
		public bool  ValidateSignature()
		{
			byte[] hmac = null;
			bool result = false;
			FKeyDataNeeded = false;
			SBUtils.__Global.CheckLicenseKey(2);
			if (!SBUtils.__Global.SwSPackageIncluded(4))
			{
				throw new EElLicenseError(LicenseErrorMessage);
			}
			if (SBUtils.__Global.GetTimeLen() != 1)
			{
				SBXMLSec.__Global.TickCounter();
			}
			if (FSignature == null || FSignedInfo == null || FSignedInfo.Length == 0)
			{
				return result;
			}
			byte[] signatureValue = Signature.SignatureValue.Value;
			if (signatureValue == null || signatureValue.Length == 0)
			{
				return result;
			}
			try
			{
				if (FSignatureMethodType == SignatureMethodTypeHMAC)
				{
					if (FHMACKey == null)
					{
						FKeyDataNeeded = true;
						return false;
					}
					hmac = CalculateHMAC(FSignedInfo, FHMACKey.Key, FMACMethod);
					// HMACOutputLength counts bits and truncates the comparison. It must be at
					// least 80, at least half the MAC size and no more than the full size. For
					// HMAC-SHA256 (32 bytes = 256 bits) the range is 128 to 256; a value of 160
					// compares the first 20 bytes.
					if (Signature.SignedInfo.SignatureMethod.HMACOutputLength > 0)
					{
						int hmacBits = (hmac != null ? hmac.Length : 0) << 3;
						if (Signature.SignedInfo.SignatureMethod.HMACOutputLength < 80 ||
							Signature.SignedInfo.SignatureMethod.HMACOutputLength < (hmacBits >> 1) ||
							Signature.SignedInfo.SignatureMethod.HMACOutputLength > hmacBits)
						{
							result = false;
						}
						else
						{
							result = SBUtils.__Global.CompareMem(Signature.SignatureValue.FValue, 0, hmac, 0, Signature.SignedInfo.SignatureMethod.HMACOutputLength >> 3);
						}
					}
					else
					{
						// Without a truncation length, the whole MAC must equal the stored value.
						result = SBUtils.__Global.CompareMem(Signature.SignatureValue.FValue, hmac);
					}
				}
				else
				{
					// UpdateKeyMaterial is called before the type tests below read FKeyMaterial.
					UpdateKeyMaterial(false, null);
					// The branch is chosen by method code and the key material must be of the
					// matching class. Any method that is not DSA, GOST or ECDSA falls through to
					// the RSA branch.
					if (FSignatureMethod == MethodDSS || FSignatureMethod == MethodDSASHA256)
					{
						if (!(FKeyMaterial is TElDSAKeyMaterial))
						{
							FKeyDataNeeded = true;
							return false;
						}
						result = VerifyDSA(FSignedInfo, Signature.SignatureValue.FValue, FKeyMaterial as TElDSAKeyMaterial, FSignatureMethod) == TSBPublicKeyVerificationResult.pkvrSuccess;
					}
					else if (FSignatureMethod == MethodGOST94 || FSignatureMethod == MethodGOST2001)
					{
						if (FKeyMaterial == null ||
							(FSignatureMethod == MethodGOST94 && !(FKeyMaterial is TElGOST94KeyMaterial)) ||
							(FSignatureMethod == MethodGOST2001 && !(FKeyMaterial is TElGOST2001KeyMaterial)))
						{
							FKeyDataNeeded = true;
							return false;
						}
						result = VerifyGOST(FSignedInfo, Signature.SignatureValue.FValue, FKeyMaterial, FSignatureMethod, FSignatureMethodParameters) == TSBPublicKeyVerificationResult.pkvrSuccess;
					}
					else if (FSignatureMethod == MethodECDSASHA1 || FSignatureMethod == MethodECDSASHA224 ||
						FSignatureMethod == MethodECDSASHA256 || FSignatureMethod == MethodECDSASHA384 ||
						FSignatureMethod == MethodECDSASHA512 || FSignatureMethod == MethodECDSARIPEMD160 ||
						FSignatureMethod == MethodECDSAWhirlpool)
					{
						if (!(FKeyMaterial is TElECKeyMaterial))
						{
							FKeyDataNeeded = true;
							return false;
						}
						result = VerifyECDSA(FSignedInfo, Signature.SignatureValue.FValue, FKeyMaterial as TElECKeyMaterial, FSignatureMethod) == TSBPublicKeyVerificationResult.pkvrSuccess;
					}
					else
					{
						if (!(FKeyMaterial is TElRSAKeyMaterial))
						{
							FKeyDataNeeded = true;
							return false;
						}
						result = VerifyRSA(FSignedInfo, Signature.SignatureValue.FValue, FKeyMaterial as TElRSAKeyMaterial, FSignatureMethod) == TSBPublicKeyVerificationResult.pkvrSuccess;
					}
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref hmac);
			}
			return result;
		}

		/// <summary>
		/// Recomputes one reference's digest and compares it with the stored value, resolving its
		/// URI first in the same way Load does. A local ID is first searched inside the signature
		/// element and then across the whole document. Passing null validates every reference in
		/// order and stops at the first failure. An empty or missing list gives true, and null
		/// entries are skipped.
		/// </summary>
		public bool  ValidateReference(TElXMLReference Reference)
		{
			byte[] storedDigest = null;
			string id = null;
			bool result = false;
			SBUtils.__Global.CheckLicenseKey(2);
			if (!SBUtils.__Global.SwSPackageIncluded(4))
			{
				throw new EElLicenseError(LicenseErrorMessage);
			}
			if (SBUtils.__Global.GetTimeLen() != 1)
			{
				SBXMLSec.__Global.TickCounter();
			}
			try
			{
				if (Reference != null)
				{
					if (!Reference.IsURIResolved())
					{
						if (string.IsNullOrEmpty(Reference.URI) && Reference.HasURI)
						{
							Reference.URINode = Signature.XMLElement.OwnerDocument.DocumentElement;
						}
						else if (SBXMLUtils.__Global.ExtractIdFromLocalURI(Reference.URI, out id) && !string.IsNullOrEmpty(id))
						{
							Reference.URINode = SBXMLUtils.__Global.FindElementById(Signature.XMLElement, id);
							if (Reference.URINode == null)
							{
								Reference.URINode = SBXMLUtils.__Global.FindElementById(Signature.XMLElement.OwnerDocument.DocumentElement, id);
							}
						}
					}
					// The stored digest is saved because UpdateDigestValue overwrites DigestValue.
					// It is written back afterwards so the reference keeps the value read from the
					// document.
					storedDigest = Reference.DigestValue;
					try
					{
						Reference.UpdateDigestValue(FCryptoProviderManager, (TElCustomCryptoProvider)null);
						result = SBUtils.__Global.CompareMem(storedDigest, Reference.DigestValue);
						// When the default computation does not match, UpdateDigestValue is
						// retried with the variant arguments 1 and then 2, and any match counts as
						// valid.
						if (!result)
						{
							Reference.UpdateDigestValue(1, FCryptoProviderManager, (TElCustomCryptoProvider)null);
							result = SBUtils.__Global.CompareMem(storedDigest, Reference.DigestValue);
							if (!result)
							{
								Reference.UpdateDigestValue(2, FCryptoProviderManager, (TElCustomCryptoProvider)null);
								result = SBUtils.__Global.CompareMem(storedDigest, Reference.DigestValue);
							}
						}
					}
					catch (Exception ex)
					{
						if (SBUtils.__Global.DefaultExceptionHandler(ex))
						{
							throw;
						}
					}
					Reference.DigestValue = storedDigest;
				}
				else
				{
					// Starts at true so that a list with no non-null entries validates.
					result = true;
					if (References != null)
					{
						int count = References.Count;
						for (int i = 0; i < count; i++)
						{
							if (References[i] != null)
							{
								result = ValidateReference(References[i]);
							}
							if (!result)
							{
								break;
							}
						}
					}
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref storedDigest);
				SBUtils.__Global.ReleaseString(ref id);
			}
			return result;
		}

		/// <summary>
		/// Shortcut that validates all references by passing null to ValidateReference.
		/// </summary>
		public bool  ValidateReferences()
		{
			return ValidateReference(null);
		}

		/// <summary>
		/// Removes the loaded signature element from its parent and frees the signature object, so
		/// a second call throws. For an enveloping signature the content of each Object is first
		/// deep-cloned in front of the signature element, so the signed data stays in the document.
		/// Qualifying-property elements are left out.
		/// </summary>
		public void  RemoveSignature()
		{
			if (FSignature == null || FSignature.XMLElement == null)
			{
				throw new EElXMLSecurityError(725785, "Signature not loaded or already removed.");
			}
			TElXMLDOMNode parent = FSignature.XMLElement.ParentNode;
			if ((FSignatureType & SignatureTypeEnveloping) != 0)
			{
				int objectCount = Signature.Objects.Count;
				for (int i = 0; i < objectCount; i++)
				{
					TElXMLObject xmlObject = Signature.Objects[i];
					int dataCount = xmlObject.DataList.Count;
					for (int j = 0; j < dataCount; j++)
					{
						TElXMLDOMNode node = xmlObject.DataList[j] as TElXMLDOMNode;
						// Non-element nodes such as text are always copied. Elements are copied
						// unless their local name is QualifyingProperties or
						// QualifyingPropertiesReferences.
						if (node != null &&
							(node.NodeType != ElementNodeType || (node.LocalName != "QualifyingProperties" && node.LocalName != "QualifyingPropertiesReferences")))
						{
							parent.InsertBefore(node.CloneNode(true), FSignature.XMLElement);
						}
					}
				}
			}
			parent.RemoveChild(FSignature.XMLElement);
			object temp = FSignature;
			SBUtils.__Global.FreeAndNil(ref temp);
			FSignature = (TElXMLSignature)temp;
		}

		/// <summary>
		/// Assign before ValidateSignature for HMAC signatures; the verifier never frees this
		/// object.
		/// </summary>
		public TElXMLKeyInfoHMACData HMACKey { get { return FHMACKey; } set { FHMACKey = value; } }
		public TElXMLReferenceList References { get { return FReferences; } }
		public short CanonicalizationMethod { get { return FCanonicalizationMethod; } }
		public string InclusiveNamespacesPrefixList { get { return FInclNSPrefixList; } }
		/// <summary>
		/// Holds the bit flags set by Load: 1 detached, 2 enveloping, 4 enveloped. Enveloped and
		/// enveloping can be set together.
		/// </summary>
		public short SignatureType { get { return FSignatureType; } }
		public short SignatureCompliance { get { return FSignatureCompliance; } }
		public short SignatureMethodType { get { return FSignatureMethodType; } }
		public short MACMethod { get { return FMACMethod; } }
		public short SignatureMethod { get { return FSignatureMethod; } }
		/// <summary>
		/// True after ValidateSignature returned false only because no matching key was available.
		/// </summary>
		public bool KeyDataNeeded { get { return FKeyDataNeeded; } }
		public string KeyName { get { return FKeyName; } }
		public TElX509Certificate SignerCertificate { get { return FSignerCertificate; } }
		public TElXMLKeyInfoData SignerKeyData { get { return FSignerKeyData; } }
		/// <summary>
		/// Must be assigned before Load for the processor to receive the loaded signature.
		/// </summary>
		public TElXAdESVerifier XAdESProcessor { get { return FXAdESProcessor; } set { FXAdESProcessor = value; } }
	}
}
