/*
 * Produces XML digital signatures in three placements: detached in a new document, enveloped
 * inside a given element, or enveloping a node wrapped in an Object. It signs with HMAC, RSA
 * (PKCS#1 or PSS), DSA, ECDSA or GOST keys, can add XAdES properties and timestamps, and can hand
 * the digest to an external signer. InternalGenerateSignature first builds the in-memory
 * Signature: method URI, references, KeyInfo and generated IDs. Save then writes it into the DOM
 * through InternalSaveSignature, finalizes reference digests, canonicalizes SignedInfo, signs it
 * through CalculateSignatureValue, swaps in the SignatureValue element and adds XAdES unsigned
 * properties. The asynchronous path splits this in two: InitiateAsyncSign saves with an empty
 * value and returns a request over the SignedInfo digest, and CompleteAsyncSign later finds that
 * unsigned Signature in a document and fills in the returned value.
 */
using System;
using SBConstants;
using SBTypes;
using SBUtils;
using SBRandom;
using SBMD;
using SBSHA;
using SBSHA2;
using SBHMAC;
using SBGOSTHash;
using SBTiger;
using SBRIPEMD;
using SBAES;
using SBBlowfish;
using SBCAST;
using SBDSA;
using SBGOSTR3410;
using SBDES;
using SB3DES;
using SBRijndael;
using SBMD2;
using SBWhirlpool;
using SBASN1;
using SBX509;
using SBCustomCertStorage;
using SBMemoryCertStorage;
using SBPKCS12;
using SBPEM;
using SBPublicKeyCrypto;
using SBRSA;
using SBSHA512;
using SBRC4;
using SBRC2;
using SBRC5;
using SBRegistryBase32;
using SBDSAFIPS1864;
using SBCryptoProv;
using SBCustomOpenSSLBase;
using SBOpenSSLUtils;
using SBOpenSSLDLLLocation;
using SBOpenSSLDLLLoader;
using SBSPKI;
using SBWebUtils;
using SBPDFCryptor;
using SBPDFConst;
using SBUnicode;
using SBAuxUtils;
using SBCustomCrypto;
using SBXMLDefs;
using SBXMLCore;
using SBXMLAuxUtils;
using SBXMLUtils;
using SBXMLSec;
using SBXMLEnc;
using SBXMLCrypt;
using SBSalsa20;
using SBBlowfishCore;
using SBDC;
using SBDCDef;
using SBDCSec;
using SBXMLAdES;
using SBXMLAdESIntf;
using SBCustomCertExtensions;
using SBSimpleCertExtensions;
using SBStrUtils;
using SBCryptoProvRSAAgent;
using SBXMLKeyInfoRetriever;
using SBXMLSigClass;


namespace SBXMLSig
{
	[SBTypes.PopulateAsyncMethods(true)]
	[System.ComponentModel.ToolboxItem(true)]
	internal partial class TElXMLSigner: TElXMLSigProcessor
	{
		/// <summary>
		/// XAdES helper that supplies qualifying properties and timestamps; while it is null no
		/// XAdES data is attached. Destroy only drops this reference and does not free it.
		/// </summary>
		protected SBXMLAdESIntf.TElXAdESSigner FXAdESProcessor;

		/// <summary>
		/// Placement read by InternalSaveSignature: SaveDetached sets 1, SaveEnveloping sets 2, and
		/// SaveEnveloped sets 4, which is also the constructor default.
		/// </summary>
		protected short FSignatureType;

		/// <summary>
		/// When true and key data exists, the key is written into KeyInfo, both in
		/// InternalGenerateSignature and when CompleteAsyncSign finishes an async signature.
		/// </summary>
		protected bool FIncludeKey;

		/// <summary>
		/// Formatting callbacks; if either one is assigned, CreateFormatter builds a formatter that
		/// every save step then uses instead of plain SaveToXML.
		/// </summary>
		protected TSBXMLFormatElementEvent FOnFormatElement;

		protected TSBXMLFormatTextEvent FOnFormatText;

		/// <summary>
		/// External signer: when assigned, SignRSA and SignGOST hand it the computed digest and
		/// take its output as the signature value. A local key then becomes optional.
		/// </summary>
		protected TSBXMLRemoteSignEvent FOnRemoteSign;

		/// <summary>
		/// Parameters passed to UpdateKeyMaterial for remote or async signing;
		/// GetRemoteSigningParams creates them on first use and Destroy frees them.
		/// </summary>
		protected SBPublicKeyCrypto.TElRemoteSigningParams FRemoteSigningParams;

		/// <summary>
		/// Id given to the Object element that wraps the signed node in enveloping mode.
		/// </summary>
		protected string FEnvelopingObjectID;

		/// <summary>
		/// Signs the canonical SignedInfo bytes in Buf and stores the result in
		/// Signature.SignatureValue.Value. SignatureMethodType 1 always means HMAC with the key
		/// from KeyData. Other types dispatch on the method number, using the same mapping as the
		/// URI switch in InternalGenerateSignature: 0 and 12 DSA, 8 and 9 GOST, 7 and 13–18 ECDSA,
		/// anything else RSA. Unlike CanSign, the key check here lets a null key material through
		/// when OnRemoteSign is set, but it still rejects a key of the wrong type.
		/// </summary>
		protected void CalculateSignatureValue(byte[] Buf)
		{
			TElXMLSigner _this = this;
			if (FSignatureMethodType == 1)
			{
				if (!(_this.KeyData is TElXMLKeyInfoHMACData))
				{
					throw new EElXMLSecurityError(725771, "HMAC key data expected.");
				}
				_this.Signature.SignatureValue.Value = _this.CalculateHMAC(Buf, (_this.KeyData as TElXMLKeyInfoHMACData).Key, FMACMethod);
			}
			else if ((FSignatureMethod == 0) || (FSignatureMethod == 12))
			{
				// Rejects the call in two cases: with a remote signer, only a non-null key of
				// another type; without one, any key that is not DSA, including null, because the
				// 'is' test fails on null.
				if (((!(FOnRemoteSign == null)) && (FKeyMaterial != null) && (!(FKeyMaterial is SBPublicKeyCrypto.TElDSAKeyMaterial))) || ((FOnRemoteSign == null) && (!(FKeyMaterial is SBPublicKeyCrypto.TElDSAKeyMaterial))))
				{
					throw new EElXMLSecurityError(725772, "DSA key data expected.");
				}
				_this.Signature.SignatureValue.Value = _this.SignDSA(Buf, FKeyMaterial as SBPublicKeyCrypto.TElDSAKeyMaterial, FSignatureMethod);
			}
			else if ((FSignatureMethod == 8) || (FSignatureMethod == 9))
			{
				// Without a remote signer the key must match the exact GOST variant: method 8
				// needs the 94 key and method 9 the 2001 key. With a remote signer a null key is
				// passed on to SignGOST.
				if (FOnRemoteSign == null)
				{
					if ((FSignatureMethod == 8) && (!(FKeyMaterial is SBPublicKeyCrypto.TElGOST94KeyMaterial)))
					{
						throw new EElXMLSecurityError(725775, "GOST R 34.10-94 key data expected.");
					}
					if ((FSignatureMethod == 9) && (!(FKeyMaterial is SBPublicKeyCrypto.TElGOST2001KeyMaterial)))
					{
						throw new EElXMLSecurityError(725776, "GOST R 34.10-2001 key data expected.");
					}
				}
				else
				{
					if ((FSignatureMethod == 8) && (FKeyMaterial != null) && (!(FKeyMaterial is SBPublicKeyCrypto.TElGOST94KeyMaterial)))
					{
						throw new EElXMLSecurityError(725775, "GOST R 34.10-94 key data expected.");
					}
					if ((FSignatureMethod == 9) && (FKeyMaterial != null) && (!(FKeyMaterial is SBPublicKeyCrypto.TElGOST2001KeyMaterial)))
					{
						throw new EElXMLSecurityError(725776, "GOST R 34.10-2001 key data expected.");
					}
				}
				// SignGOST takes the base key type because either GOST variant may arrive here;
				// the method parameters are passed along for the digest.
				_this.Signature.SignatureValue.Value = _this.SignGOST(Buf, FKeyMaterial, FSignatureMethod, FSignatureMethodParameters);
			}
			else if ((FSignatureMethod == 7) || (FSignatureMethod == 13) || (FSignatureMethod == 14) || (FSignatureMethod == 15) || (FSignatureMethod == 16) || (FSignatureMethod == 17) || (FSignatureMethod == 18))
			{
				if (((!(FOnRemoteSign == null)) && (FKeyMaterial != null) && (!(FKeyMaterial is SBPublicKeyCrypto.TElECKeyMaterial))) || ((FOnRemoteSign == null) && (!(FKeyMaterial is SBPublicKeyCrypto.TElECKeyMaterial))))
				{
					throw new EElXMLSecurityError(725774, "ECDSA key data expected");
				}
				_this.Signature.SignatureValue.Value = _this.SignECDSA(Buf, FKeyMaterial as SBPublicKeyCrypto.TElECKeyMaterial, FSignatureMethod);
			}
			else
			{
				// Every method not matched above ends here, so an unknown number is still checked
				// as RSA; SignRSA then throws for any method it has no case for.
				if (((!(FOnRemoteSign == null)) && (FKeyMaterial != null) && (!(FKeyMaterial is SBPublicKeyCrypto.TElRSAKeyMaterial))) || ((FOnRemoteSign == null) && (!(FKeyMaterial is SBPublicKeyCrypto.TElRSAKeyMaterial))))
				{
					throw new EElXMLSecurityError(725773, "RSA key data expected.");
				}
				_this.Signature.SignatureValue.Value = _this.SignRSA(Buf, FKeyMaterial as SBPublicKeyCrypto.TElRSAKeyMaterial, FSignatureMethod);
			}
		}

		/// <summary>
		/// Checks, before a local signature is built, that the configured key fits the chosen
		/// method and that the method is one this class can emit. InternalGenerateSignature runs it
		/// only when neither async mode nor a remote signer is in use. Unlike
		/// CalculateSignatureValue, a null key always fails here.
		/// </summary>
		protected void CanSign()
		{
			TElXMLSigner _this = this;
			if (FSignatureMethodType == 1)
			{
				if (!(_this.KeyData is TElXMLKeyInfoHMACData))
				{
					throw new EElXMLSecurityError(725771, "HMAC key data expected.");
				}
				// Accepts exactly the MAC numbers 0–6 that the HMAC switch in
				// InternalGenerateSignature maps to URIs.
				if ((FMACMethod != 0) && (FMACMethod != 1) && (FMACMethod != 2) && (FMACMethod != 3) && (FMACMethod != 4) && (FMACMethod != 5) && (FMACMethod != 6))
				{
					throw new EElXMLSecurityError(725778, "HMAC method not supported.");
				}
			}
			else if ((FSignatureMethod == 0) || (FSignatureMethod == 12))
			{
				if ((FKeyMaterial == null) || (!(FKeyMaterial is SBPublicKeyCrypto.TElDSAKeyMaterial)))
				{
					throw new EElXMLSecurityError(725772, "DSA key data expected.");
				}
			}
			else if (FSignatureMethod == 8)
			{
				if ((FKeyMaterial == null) || (!(FKeyMaterial is SBPublicKeyCrypto.TElGOST94KeyMaterial)))
				{
					throw new EElXMLSecurityError(725775, "GOST R 34.10-94 key data expected.");
				}
			}
			else if (FSignatureMethod == 9)
			{
				if ((FKeyMaterial == null) || (!(FKeyMaterial is SBPublicKeyCrypto.TElGOST2001KeyMaterial)))
				{
					throw new EElXMLSecurityError(725776, "GOST R 34.10-2001 key data expected.");
				}
			}
			else if ((FSignatureMethod == 7) || (FSignatureMethod == 13) || (FSignatureMethod == 14) || (FSignatureMethod == 15) || (FSignatureMethod == 16) || (FSignatureMethod == 17) || (FSignatureMethod == 18))
			{
				if ((FKeyMaterial == null) || (!(FKeyMaterial is SBPublicKeyCrypto.TElECKeyMaterial)))
				{
					throw new EElXMLSecurityError(725774, "ECDSA key data expected");
				}
			}
			else
			{
				if ((FKeyMaterial == null) || (!(FKeyMaterial is SBPublicKeyCrypto.TElRSAKeyMaterial)))
				{
					throw new EElXMLSecurityError(725773, "RSA key data expected.");
				}
				// A certificate whose public key algorithm is 11 is limited to methods 19–27, the
				// PSS and MGF1 URIs in the switch of InternalGenerateSignature. Any other
				// certificate, or none, also allows the PKCS#1 methods 1–6, 10 and 11.
				if ((FSignerCertificate != null) && (FSignerCertificate.PublicKeyAlgorithm == 11))
				{
					if ((FSignatureMethod != 19) && (FSignatureMethod != 20) && (FSignatureMethod != 21) && (FSignatureMethod != 22) && (FSignatureMethod != 23) && (FSignatureMethod != 24) && (FSignatureMethod != 25) && (FSignatureMethod != 26) && (FSignatureMethod != 27))
					{
						throw new EElXMLSecurityError(725779, "Signature method not supported for this type of the certificate.");
					}
				}
				else if ((FSignatureMethod != 2) && (FSignatureMethod != 1) && (FSignatureMethod != 3) && (FSignatureMethod != 4) && (FSignatureMethod != 5) && (FSignatureMethod != 6) && (FSignatureMethod != 10) && (FSignatureMethod != 11) && (FSignatureMethod != 19) && (FSignatureMethod != 20) && (FSignatureMethod != 21) && (FSignatureMethod != 22) && (FSignatureMethod != 23) && (FSignatureMethod != 24) && (FSignatureMethod != 25) && (FSignatureMethod != 26) && (FSignatureMethod != 27))
				{
					throw new EElXMLSecurityError(725779, "Signature method not supported for this type of the certificate.");
				}
			}
		}

		/// <summary>
		/// Frees the current Signature object and empties the cached canonical SignedInfo.
		/// InternalGenerateSignature calls it first so a new generation does not reuse the previous
		/// Signature object or bytes.
		/// </summary>
		protected void Clear()
		{
			{
				object tempObject = FSignature;
				SBUtils.__Global.FreeAndNil(ref tempObject);
				FSignature = (TElXMLSignature)tempObject;
			}
			SBUtils.__Global.SetLength(ref FSignedInfo, 0);
		}

		/// <summary>
		/// Returns a formatter only when OnFormatText or OnFormatElement is assigned, and null
		/// otherwise. Callers own the result and free it, and every save path checks for null and
		/// falls back to the object's own SaveToXML.
		/// </summary>
		protected SBXMLCore.TElXMLCustomFormatter CreateFormatter()
		{
			SBXMLCore.TElXMLCustomFormatter result;
			if ((FOnFormatText != null) || (FOnFormatElement != null))
			{
				result = new TElXMLFormatter();
				((result as TElXMLFormatter)).OnFormatElement = FOnFormatElement;
				((result as TElXMLFormatter)).OnFormatText = FOnFormatText;
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Builds the in-memory Signature without computing its value. It checks the license,
		/// resets state, fills SignedInfo with the canonicalization, method URI, parameters and
		/// references, attaches XAdES properties, prepares key material and KeyInfo, and assigns
		/// the random IDs that XAdES needs. AsyncMode true skips the key checks, because the value
		/// is then produced elsewhere.
		/// </summary>
		protected void InternalGenerateSignature(bool AsyncMode)
		{
			TElXMLSigner _this = this;
			SBUtils.__Global.CheckLicenseKey(2);
			// Throws a license error when the required package flag is absent.
			if (!SBUtils.__Global.SwSPackageIncluded(4))
			{
				throw new SBUtils.EElLicenseError("Your SecureBlackbox license key doesn\'t enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
			}
			if (1u - SBUtils.__Global.GetTimeLen() != 0)
			{
				SBXMLSec.__Global.TickCounter();
			}
			_this.Clear();
			// Async signing is allowed only when SignatureMethodType is 0 and the method is not 0,
			// 8, 9 or 12, which are DSA and GOST per the URI switch below.
			if ((AsyncMode) && ((FSignatureMethodType != 0) || (FSignatureMethod == 8) || (FSignatureMethod == 9) || (FSignatureMethod == 0) || (FSignatureMethod == 12)))
			{
				throw new EElXMLSecurityError(725783, "Async mode is not supported for this signature method type.");
			}
			// A synchronous local signature needs key data; with a remote signer the key may be
			// absent.
			if (((!AsyncMode) && (FOnRemoteSign == null) && (!(FKeyData != null))))
			{
				throw new EElXMLSecurityError(725770, "No key data available.");
			}
			_this.Signature.SignedInfo.CanonicalizationMethod = SBXMLUtils.__Global.CanonicalizationMethodToURI(FCanonicalizationMethod);
			_this.Signature.SignedInfo.InclusiveNamespacesPrefixList = FInclNSPrefixList;
			_this.Signature.SignatureCompliance = FSignatureCompliance;
			// Compliance value 1 clears the signature prefix.
			if (FSignatureCompliance == 1)
			{
				_this.Signature.SignaturePrefix = "";
			}
			string Alg = default(string);
			try
			{
				// HMAC methods take their URI from MACMethod and also record an output length from
				// HMACOutputLengthes, indexed by the same number.
				if (FSignatureMethodType == 1)
				{
					switch (FMACMethod)
					{
						case 0:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#hmac-md5";
							break;
						case 1:
							Alg = "http://www.w3.org/2000/09/xmldsig#hmac-sha1";
							break;
						case 2:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#hmac-sha224";
							break;
						case 3:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#hmac-sha256";
							break;
						case 4:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#hmac-sha384";
							break;
						case 5:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#hmac-sha512";
							break;
						case 6:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#hmac-ripemd160";
							break;
						default:
							throw new EElXMLSecurityError(725778, "HMAC method not supported.");
					}
					_this.Signature.SignedInfo.SignatureMethod.Algorithm = Alg;
					_this.Signature.SignedInfo.SignatureMethod.HMACOutputLength = __Global.HMACOutputLengthes[(int)FMACMethod];
				}
				else
				{
					// Maps each supported method number to its algorithm URI. GOST methods take
					// the default version of their registered identifier, and any unlisted number
					// fails here.
					switch (FSignatureMethod)
					{
						case 0:
							Alg = "http://www.w3.org/2000/09/xmldsig#dsa-sha1";
							break;
						case 2:
							Alg = "http://www.w3.org/2000/09/xmldsig#rsa-sha1";
							break;
						case 1:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#rsa-md5";
							break;
						case 3:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
							break;
						case 4:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha384";
							break;
						case 5:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha512";
							break;
						case 6:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#rsa-ripemd160";
							break;
						case 8:
							Alg = SBXMLDefs.__Global.xmlSignatureAlgorithmGOSTR341094_GOSTR3411.DefaultVersion;
							break;
						case 9:
							Alg = SBXMLDefs.__Global.xmlSignatureAlgorithmGOSTR34102001_GOSTR3411.DefaultVersion;
							break;
						case 10:
							Alg = "http://www.w3.org/2007/05/xmldsig-more#rsa-sha224";
							break;
						case 11:
							Alg = "http://www.w3.org/2007/05/xmldsig-more#rsa-whirlpool";
							break;
						case 12:
							Alg = "http://www.w3.org/2009/xmldsig11#dsa-sha256";
							break;
						case 7:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha1";
							break;
						case 13:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha224";
							break;
						case 14:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha256";
							break;
						case 15:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha384";
							break;
						case 16:
							Alg = "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha512";
							break;
						case 17:
							Alg = "http://www.w3.org/2007/05/xmldsig-more#ecdsa-ripemd160";
							break;
						case 18:
							Alg = "http://www.w3.org/2007/05/xmldsig-more#ecdsa-whirlpool";
							break;
						case 19:
							Alg = "http://www.w3.org/2007/05/xmldsig-more#rsa-pss";
							break;
						case 20:
							Alg = "http://www.w3.org/2007/05/xmldsig-more#md5-rsa-MGF1";
							break;
						case 21:
							Alg = "http://www.w3.org/2007/05/xmldsig-more#sha1-rsa-MGF1";
							break;
						case 22:
							Alg = "http://www.w3.org/2007/05/xmldsig-more#sha224-rsa-MGF1";
							break;
						case 23:
							Alg = "http://www.w3.org/2007/05/xmldsig-more#sha256-rsa-MGF1";
							break;
						case 24:
							Alg = "http://www.w3.org/2007/05/xmldsig-more#sha384-rsa-MGF1";
							break;
						case 25:
							Alg = "http://www.w3.org/2007/05/xmldsig-more#sha512-rsa-MGF1";
							break;
						case 26:
							Alg = "http://www.w3.org/2007/05/xmldsig-more#ripemd160-rsa-MGF1";
							break;
						case 27:
							Alg = "http://www.w3.org/2007/05/xmldsig-more#whirlpool-rsa-MGF1";
							break;
						default:
							throw new EElXMLSecurityError(725779, "Signature method not supported.");
					}
					_this.Signature.SignedInfo.SignatureMethod.Algorithm = Alg;
				}
				if (FSignatureMethodParameters != null)
				{
					// Cloned, so the Signature holds its own parameters object rather than the
					// signer's.
					_this.Signature.SignedInfo.SignatureMethod.Parameters = FSignatureMethodParameters.Clone();
				}
				_this.Signature.SignedInfo.References = FReferences;
				// With an XAdES helper, its qualifying properties and their references are
				// attached. A reference to the signed properties is created, and its digest method
				// follows the helper's setting.
				if (FXAdESProcessor != null)
				{
					_this.Signature.QualifyingProperties = FXAdESProcessor.QualifyingProperties;
					_this.Signature.QualifyingPropertiesReferences = FXAdESProcessor.QualifyingPropertiesReferences;
					_this.Signature.SetSignaturePropertiesReference();
					if (_this.Signature.SignedInfo.SigPropRef != null)
					{
						_this.Signature.SignedInfo.SigPropRef.DigestMethod = FXAdESProcessor.SignedPropertiesReferenceDigestMethod;
					}
				}
				// Local synchronous signing loads key material from the key data and then
				// validates it with CanSign. Async or remote signing instead passes
				// RemoteSigningParams to UpdateKeyMaterial and skips CanSign. HMAC (type 1) never
				// calls UpdateKeyMaterial.
				if ((!AsyncMode) && (FOnRemoteSign == null))
				{
					if (FSignatureMethodType == 0)
					{
						_this.UpdateKeyMaterial(true, null);
					}
					_this.CanSign();
				}
				else if (FSignatureMethodType == 0)
				{
					_this.UpdateKeyMaterial(false, FRemoteSigningParams);
				}
				// KeyInfo carries the key only when IncludeKey is set; the key name is copied
				// every time.
				if ((FIncludeKey) && (_this.KeyData != null))
				{
					_this.Signature.KeyInfo.SetKeyData(_this.KeyData);
				}
				_this.Signature.KeyInfo.KeyName = FKeyName;
				// For XAdES versions 1 and 2, SignedInfo, each reference and the signed-properties
				// reference get an Id made of a prefix and a random number when theirs is empty.
				// IDs set by the caller are kept.
				if (((FSignature.FQualifyingProperties != null) && ((FSignature.FQualifyingProperties.XAdESVersion == 1) || (FSignature.FQualifyingProperties.XAdESVersion == 2))))
				{
					if (String.IsNullOrEmpty(FSignature.SignedInfo.ID))
					{
						FSignature.SignedInfo.ID = ("SignedInfo-" + SBStrUtils.__Global.IntToStr((long)(SBRandom.__Global.SBRndGenerate(2147483647u))));
					}
					if (FReferences != null)
					{
						// Loop idiom used throughout the file: i becomes Count and FI1 runs from 0
						// to Count-1, and an empty list skips the body. With 3 references FI1
						// takes 0, 1 and 2.
						int i = FReferences.Count - 1;
						int FI1 = 0;
						if (FI1 <= i)
						{
							i++;
							do
							{
								SBXMLSec.TElXMLReference r = FReferences[FI1];
								if (String.IsNullOrEmpty(r.ID))
								{
									r.ID = ("Ref-" + SBStrUtils.__Global.IntToStr((long)(SBRandom.__Global.SBRndGenerate(2147483647u))));
								}
								FI1++;
							}
							while (FI1 != i);
						}
					}
					if ((!FSignature.QualifyingProperties.SignedProperties.IsEmpty()) && (String.IsNullOrEmpty(FSignature.SignedInfo.FSigPropRef.ID)))
					{
						FSignature.SignedInfo.FSigPropRef.ID = ("Ref-" + SBStrUtils.__Global.IntToStr((long)(SBRandom.__Global.SBRndGenerate(2147483647u))));
					}
				}
				if ((FSignature.FQualifyingProperties != null) && (!FSignature.QualifyingProperties.SignedProperties.IsEmpty()))
				{
					// Version 1 also gives IDs to SignedSignatureProperties and
					// SignedDataObjectProperties, but only when they are non-empty and have no Id
					// yet.
					if (((FSignature.FQualifyingProperties.XAdESVersion == 1) && (!FSignature.FQualifyingProperties.SignedProperties.SignedSignatureProperties.IsEmpty())) && (String.IsNullOrEmpty(FSignature.FQualifyingProperties.SignedProperties.SignedSignatureProperties.ID)))
					{
						FSignature.FQualifyingProperties.SignedProperties.SignedSignatureProperties.ID = ("SignedSignatureProperties-" + SBStrUtils.__Global.IntToStr((long)(SBRandom.__Global.SBRndGenerate(2147483647u))));
					}
					if (((FSignature.FQualifyingProperties.XAdESVersion == 1) && (!FSignature.FQualifyingProperties.SignedProperties.SignedDataObjectProperties.IsEmpty())) && (String.IsNullOrEmpty(FSignature.FQualifyingProperties.SignedProperties.SignedDataObjectProperties.ID)))
					{
						FSignature.FQualifyingProperties.SignedProperties.SignedDataObjectProperties.ID = ("SignedDataObjectProperties-" + SBStrUtils.__Global.IntToStr((long)(SBRandom.__Global.SBRndGenerate(2147483647u))));
					}
				}
				// When the XAdES helper has a TSP client, SignatureValue also gets a random Id if
				// it has none.
				if ((FXAdESProcessor != null) && (FXAdESProcessor.TSPClient != null) && (String.IsNullOrEmpty(FSignature.SignatureValue.ID)))
				{
					FSignature.SignatureValue.ID = ("SignatureValue-" + SBStrUtils.__Global.IntToStr((long)(SBRandom.__Global.SBRndGenerate(2147483647u))));
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseString(ref Alg);
			}
		}

		/// <summary>
		/// Writes the Signature into the DOM according to SignatureType, then updates digests that
		/// can only be computed once the Signature element exists. On return, Node points to the
		/// Signature element in enveloping mode and when no node was given; for other types it
		/// stays the caller's node. This runs before the signature value is computed, because that
		/// value covers SignedInfo as finalized here.
		/// </summary>
		protected void InternalSaveSignature(ref SBXMLCore.TElXMLDOMNode Node, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			TElXMLSigner sgn = this;
			string URI = null;
			byte[] OldValue = null;
			try
			{
				SBXMLCore.TElXMLDOMDocument doc;
				// The target document is the node itself, its owner document, or a new document
				// when no node is given.
				if (Node != null)
				{
					if (Node is SBXMLCore.TElXMLDOMDocument)
					{
						doc = Node as SBXMLCore.TElXMLDOMDocument;
					}
					else
					{
						doc = Node.OwnerDocument;
					}
				}
				else
				{
					doc = new SBXMLCore.TElXMLDOMDocument();
				}
				TElXMLObject objEl;
				int ObjIdx;
				SBXMLCore.TElXMLDOMElement SignatureEl;
				if (Node != null)
				{
					// Enveloping (2): the node is placed in a new Object, carrying
					// EnvelopingObjectID, inside the Signature. A document node cannot be wrapped
					// this way.
					if (sgn.SignatureType == 2)
					{
						if (Node is SBXMLCore.TElXMLDOMDocument)
						{
							throw new EElXMLSecurityError(725009, "Invalid XML element.");
						}
						objEl = new TElXMLObject();
						objEl.ID = FEnvelopingObjectID;
						// An attached node is cloned into the Object so the original stays in its
						// parent until ReplaceChild below swaps the Signature in. A parentless
						// node is put in directly.
						if (Node.ParentNode != null)
						{
							objEl.DataList.Add(Node.CloneNode(true));
						}
						else
						{
							objEl.DataList.Add(Node);
						}
						ObjIdx = sgn.Signature.Objects.Add(objEl);
						if (Formatter != null)
						{
							SignatureEl = Formatter.AppendElement(null, sgn.Signature, doc);
						}
						else
						{
							SignatureEl = sgn.Signature.SaveToXML(doc);
						}
						if (Node.ParentNode != null)
						{
							Node.ParentNode.ReplaceChild(SignatureEl, Node);
						}
						Node = SignatureEl;
						// The temporary Object is removed once it has been written, so
						// Signature.Objects ends up as it was before this call.
						sgn.Signature.Objects.Delete(ObjIdx);
					}
					else
					{
						if (Formatter != null)
						{
							SignatureEl = Formatter.AppendElement(null, sgn.Signature, doc);
						}
						else
						{
							SignatureEl = sgn.Signature.SaveToXML(doc);
						}
						// Other types append the Signature as the node's last child. When that
						// last child is a node of type 3 whose value is blank after trimming, the
						// Signature goes before it, so the trailing whitespace stays last.
						if ((Node.LastChild != null) && (Node.LastChild.NodeType == 3) && (String.IsNullOrEmpty(SBStrUtils.__Global.StringTrim(Node.LastChild.NodeValue))))
						{
							Node.InsertBefore(SignatureEl, Node.LastChild);
						}
						else
						{
							Node.AppendChild(SignatureEl);
						}
					}
				}
				else
				{
					// Without a node, types 2 and 4 fail because they need an element to work on.
					// Any other type gets a new document whose root is the Signature element.
					if ((sgn.SignatureType == 2) || (sgn.SignatureType == 4))
					{
						throw new EElXMLSecurityError(725006, "No XML element available.");
					}
					if (Formatter != null)
					{
						SignatureEl = Formatter.AppendElement(null, sgn.Signature, doc);
					}
					else
					{
						SignatureEl = sgn.Signature.SaveToXML(doc);
					}
					doc.AppendChild(SignatureEl);
					Node = SignatureEl;
				}
				// SignedInfo must exist in what SaveToXML or the formatter produced; if it is
				// missing, an internal error is raised.
				SBXMLCore.TElXMLDOMElement SignedInfoEl = SBXMLSec.__Global.FindChildElementSig(SignatureEl, "SignedInfo");
				if (SignedInfoEl == null)
				{
					throw new EElXMLSecurityError(724993, "Internal error");
				}
				int i, FI2;
				SBXMLSec.TElXMLReference r;
				if (FReferences != null)
				{
					i = FReferences.Count - 1;
					FI2 = 0;
					if (FI2 <= i)
					{
						i++;
						do
						{
							r = FReferences[FI2];
							SBXMLCore.TElXMLDOMElement Os;
							// A reference whose URI is a local id naming an element inside the new
							// Signature, such as the enveloping Object, can only be resolved now
							// that the Signature element exists.
							if ((SBXMLUtils.__Global.ExtractIdFromLocalURI(r.URI, out URI)) && (!String.IsNullOrEmpty(URI)))
							{
								Os = SBXMLUtils.__Global.FindElementById(SignatureEl, URI);
							}
							else
							{
								Os = null;
							}
							// Digests are recomputed for such references and for any reference
							// whose digest is still empty. The reference is then serialized again
							// and replaces its old element in SignedInfo, which Os is reused to
							// hold.
							if (((r.DigestValue == null) || ((r.DigestValue).Length == 0)) || (Os != null))
							{
								if (Os != null)
								{
									r.URINode = Os;
								}
								r.UpdateDigestValue(FCryptoProviderManager, null);
								Os = r.XMLElement;
								if (Formatter != null)
								{
									Formatter.Push(SignatureEl);
									Formatter.Push(SignedInfoEl);
									SignedInfoEl.ReplaceChild(Formatter.AppendElement(null, r, doc), Os);
									Formatter.Clear();
								}
								else
								{
									SignedInfoEl.ReplaceChild(r.SaveToXML(doc), Os);
								}
							}
							FI2++;
						} while (FI2 != i);
					}
				}
				// When XAdES properties were written, the helper timestamps the data objects of
				// the references. A non-zero result aborts with that code.
				if (((FXAdESProcessor != null) && (FSignature.QualifyingProperties != null) && (FSignature.QualifyingProperties.XMLElement != null)))
				{
					if (Formatter != null)
					{
						Formatter.Push(FSignature.XMLElement);
						Formatter.Push(FSignature.QualifyingProperties.XMLElement.ParentNode as SBXMLCore.TElXMLDOMElement);
						Formatter.Push(FSignature.QualifyingProperties.XMLElement);
						if (FSignature.QualifyingProperties.UnsignedProperties.XMLElement != null)
						{
							Formatter.Push(FSignature.QualifyingProperties.UnsignedProperties.XMLElement);
						}
						if (FSignature.QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.XMLElement != null)
						{
							Formatter.Push(FSignature.QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.XMLElement);
						}
					}
					int Ret = FXAdESProcessor.TimestampDataObjects(FReferences, Formatter);
					if (Ret != 0)
					{
						throw new EElXMLSecurityError(725784, Ret, "Timestamp failed ({0}).", Ret);
					}
					if (Formatter != null)
					{
						Formatter.Clear();
					}
				}
				// The signed-properties digest is recomputed against the written XML. Only if it
				// changed is the DigestValue element emptied and given the new Base64 text; URI is
				// reused as the string buffer.
				if ((FSignature.FQualifyingProperties != null) && (!FSignature.QualifyingProperties.SignedProperties.IsEmpty()))
				{
					OldValue = FSignature.SignedInfo.FSigPropRef.DigestValue;
					FSignature.SignedInfo.FSigPropRef.UpdateDigestValue(FCryptoProviderManager, null);
					if (!SBUtils.__Global.CompareMem(OldValue, FSignature.SignedInfo.FSigPropRef.DigestValue))
					{
						SBXMLCore.TElXMLDOMElement Digest = FSignature.SignedInfo.FSigPropRefDigestElement;
						while (true)
						{
							if (!(Digest.LastChild != null))
							{
								break;
							}
							Digest.RemoveChild(Digest.LastChild);
						}
						URI = SBXMLUtils.__Global.ConvertToBase64String(FSignature.SignedInfo.FSigPropRef.DigestValue);
						if (Formatter != null)
						{
							Formatter.Push(null);
							Formatter.Push(SignatureEl);
							Formatter.Push(SignedInfoEl);
							Formatter.Push(Digest.ParentNode as SBXMLCore.TElXMLDOMElement);
							Formatter.Push(Digest);
							Formatter.AppendText(Digest, URI, 1);
							Formatter.Clear();
						}
						else
						{
							SBXMLUtils.__Global.AddTextToXMLElement(URI, Digest);
						}
					}
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref OldValue);
				SBUtils.__Global.ReleaseString(ref URI);
			}
		}

		/// <summary>
		/// Adds XAdES unsigned properties through the helper once the signature value is in place;
		/// Save and CompleteAsyncSign call it last. It needs a saved Signature element, and it does
		/// nothing without an XAdES helper and written qualifying properties.
		/// </summary>
		protected void InternalTimestamp(SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			TElXMLSigner _this = this;
			if (((FSignature == null) || (FSignature.XMLElement == null)))
			{
				throw new EElXMLSecurityError(725784, "Timestamp failed ({0}).", 0);
			}
			if (((FXAdESProcessor != null) && (FSignature.QualifyingProperties != null) && (FSignature.QualifyingProperties.XMLElement != null)))
			{
				if (Formatter != null)
				{
					Formatter.Push(FSignature.XMLElement);
					Formatter.Push(FSignature.QualifyingProperties.XMLElement.ParentNode as SBXMLCore.TElXMLDOMElement);
					Formatter.Push(FSignature.QualifyingProperties.XMLElement);
					if (FSignature.QualifyingProperties.UnsignedProperties.XMLElement != null)
					{
						Formatter.Push(FSignature.QualifyingProperties.UnsignedProperties.XMLElement);
					}
					if (FSignature.QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.XMLElement != null)
					{
						Formatter.Push(FSignature.QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.XMLElement);
					}
				}
				// A clone of the signed-properties reference is appended to FReferences only for
				// the AddUnsignedObjects call. The finally block removes it again as the last
				// entry, so the list is restored even if the call throws.
				if (FSignature.SignedInfo.FSigPropRef != null)
				{
					FReferences.Add(FSignature.SignedInfo.FSigPropRef.Clone());
				}
				int Ret;
				try
				{
					Ret = FXAdESProcessor.AddUnsignedObjects(_this.Signature.SignedInfo.XMLElement, _this.Signature.SignatureValue.XMLElement, _this.Signature.KeyInfo, FReferences, _this.Signature.Objects, Formatter);
				}
				finally
				{
					if (FSignature.SignedInfo.FSigPropRef != null)
					{
						FReferences.Delete(FReferences.Count - 1);
					}
				}
				if (Ret != 0)
				{
					throw new EElXMLSecurityError(725784, Ret, "Timestamp failed ({0}).", Ret);
				}
				if (Formatter != null)
				{
					Formatter.Clear();
				}
			}
		}

		/// <summary>
		/// Serializes SignatureValue again, since its Value may have been set after the Signature
		/// was written, and puts the new element in place of the old one inside the Signature
		/// element. If the Signature was never saved, an internal error is raised.
		/// </summary>
		protected void ReplaceSignatureValue(SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			SBXMLCore.TElXMLDOMElement SignValueEl = FSignature.SignatureValue.XMLElement;
			if (SignValueEl == null)
			{
				throw new EElXMLSecurityError(724993, "Internal error");
			}
			if (Formatter != null)
			{
				Formatter.Push(null);
				Formatter.Push(FSignature.XMLElement);
				FSignature.XMLElement.ReplaceChild(FSignature.SignatureValue.SaveToXML(SignValueEl.OwnerDocument, Formatter), SignValueEl);
				Formatter.Clear();
			}
			else
			{
				FSignature.XMLElement.ReplaceChild(FSignature.SignatureValue.SaveToXML(SignValueEl.OwnerDocument), SignValueEl);
			}
		}

		/// <summary>
		/// Hashes Buf with a fixed digest method and the given parameters, whatever AMethod is. It
		/// then signs the hash with a GOST 94 crypto object for method 8 or a GOST 2001 one
		/// otherwise, or hands the hash to OnRemoteSign. Returns the binary signature, which stays
		/// empty if the handler leaves it so.
		/// </summary>
		protected byte[] SignGOST(byte[] Buf, SBPublicKeyCrypto.TElPublicKeyMaterial KeyMaterial, short AMethod, TElXMLAlgorithmParameters Parameters)
		{
			byte[] Result = default(byte[]);
			SBUtils.__Global.SetLength(ref Result, 0);
			byte[] Dgst = SBXMLSec.__Global.CalculateDigest(Buf, 8, Parameters, FCryptoProviderManager, null);
			try
			{
				if (FOnRemoteSign != null)
				{
					FOnRemoteSign(this, Dgst, ref Result);
				}
				else
				{
					SBPublicKeyCrypto.TElPublicKeyCrypto Crypto;
					if (AMethod == 8)
					{
						Crypto = new SBPublicKeyCrypto.TElGOST94PublicKeyCrypto(FCryptoProviderManager, null);
					}
					else
					{
						Crypto = new SBPublicKeyCrypto.TElGOST2001PublicKeyCrypto(FCryptoProviderManager, null);
					}
					try
					{
						Crypto.KeyMaterial = KeyMaterial;
						Crypto.InputEncoding = SBPublicKeyCrypto.TSBPublicKeyCryptoEncoding.pkeBinary;
						Crypto.OutputEncoding = SBPublicKeyCrypto.TSBPublicKeyCryptoEncoding.pkeBinary;
						Crypto.InputIsHash = true;
						Crypto.HashAlgorithm = 28940;
						int ElSize = 0;
						// The first call runs with an empty Result so that ElSize receives the
						// size needed. Result is grown to that size, the second call writes the
						// signature, and the last SetLength trims Result to the length actually
						// written.
						Crypto.SignDetached(Dgst, 0, (Dgst != null) ? (Dgst).Length : 0, ref Result, 0, ref ElSize);
						SBUtils.__Global.SetLength(ref Result, ElSize);
						Crypto.SignDetached(Dgst, 0, (Dgst != null) ? (Dgst).Length : 0, ref Result, 0, ref ElSize);
						SBUtils.__Global.SetLength(ref Result, ElSize);
					}
					finally
					{
						Object tempObject = Crypto; SBUtils.__Global.FreeAndNil(ref tempObject); Crypto = (SBPublicKeyCrypto.TElPublicKeyCrypto)tempObject;
					}
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref Dgst);
			}
			return Result;
		}

		/// <summary>
		/// Hashes Buf with the digest that the method implies and signs the hash with PKCS#1 or PSS
		/// padding, or passes the hash to OnRemoteSign. The binary signature is returned.
		/// </summary>
		protected byte[] SignRSA(byte[] Buf, SBPublicKeyCrypto.TElRSAKeyMaterial KeyMaterial, short AMethod)
		{
			byte[] Result = default(byte[]);
			SBUtils.__Global.SetLength(ref Result, 0);
			short DgstMeth = SBXMLSec.__Global.GetDigestMethodFromSignatureMethod(AMethod);
			int HashAlg = SBXMLSec.__Global.DigestMethodToHashAlgorithm(DgstMeth);
			int pkt;
			// Example: method 3 (rsa-sha256) takes the PKCS#1 branch with pkt 0. Method 23
			// (sha256-rsa-MGF1) sets pkt 11 and is signed as PSS. Method 19 (plain rsa-pss) takes
			// its hash from the key material instead, and the digest method is derived back from
			// that hash. Any other number throws.
			switch (AMethod)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 10:
				case 11:
				{
					pkt = 0;
					break;
				}
				
				default:
				{
					switch (AMethod)
					{
						case 19:
						{
							pkt = 11;
							HashAlg = KeyMaterial.HashAlgorithm;
							DgstMeth = SBXMLSec.__Global.HashAlgorithmToDigestMethod(HashAlg);
							break;
						}
						case 20:
						case 21:
						case 22:
						case 23:
						case 24:
						case 25:
						case 26:
						case 27:
						{
							pkt = 11;
							break;
						}
						
						default:
						{
							throw new EElXMLSecurityError(725779, "Signature method not supported for this type of the certificate.");
						}
					}
					break;
				}
				
			}
			byte[] Dgst = SBXMLSec.__Global.CalculateDigest(Buf, DgstMeth, FCryptoProviderManager, null);
			try
			{
				if (FOnRemoteSign != null)
				{
					FOnRemoteSign(this, Dgst, ref Result);
				}
				else
				{
					SBPublicKeyCrypto.TElRSAPublicKeyCrypto Crypto = new SBPublicKeyCrypto.TElRSAPublicKeyCrypto(pkt, FCryptoProviderManager, null);
					try
					{
						Crypto.KeyMaterial = KeyMaterial;
						Crypto.InputEncoding = SBPublicKeyCrypto.TSBPublicKeyCryptoEncoding.pkeBinary;
						Crypto.OutputEncoding = SBPublicKeyCrypto.TSBPublicKeyCryptoEncoding.pkeBinary;
						Crypto.InputIsHash = true;
						Crypto.HashAlgorithm = HashAlg;
						// InputIsHash tells the crypto object that Dgst is already a digest, and
						// the hash algorithm's prefix is added to it when signing.
						Crypto.UseAlgorithmPrefix = true;
						if (pkt == 11)
						{
							Crypto.CryptoType = TSBRSAPublicKeyCryptoType.rsapktPSS;
						}
						else
						{
							Crypto.CryptoType = TSBRSAPublicKeyCryptoType.rsapktPKCS1;
						}
						int ElSize = 0;
						Crypto.SignDetached(Dgst, 0, (Dgst != null) ? (Dgst).Length : 0, ref Result, 0, ref ElSize);
						SBUtils.__Global.SetLength(ref Result, ElSize);
						Crypto.SignDetached(Dgst, 0, (Dgst != null) ? (Dgst).Length : 0, ref Result, 0, ref ElSize);
						SBUtils.__Global.SetLength(ref Result, ElSize);
					}
					finally
					{
						Object tempObject = Crypto; SBUtils.__Global.FreeAndNil(ref tempObject); Crypto = (SBPublicKeyCrypto.TElRSAPublicKeyCrypto)tempObject;
					}
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref Dgst);
			}
			return Result;
		}

		/// <summary>
		/// Creates the parameters on first access; the signer keeps ownership and frees them in
		/// Destroy.
		/// </summary>
		protected SBPublicKeyCrypto.TElRemoteSigningParams GetRemoteSigningParams()
		{
			if (FRemoteSigningParams == null)
			{
				FRemoteSigningParams = new SBPublicKeyCrypto.TElRemoteSigningParams();
			}
			return FRemoteSigningParams;
		}

		/// <summary>
		/// Frees the current list only when the signer created it. Afterwards the assigned list
		/// counts as caller-owned and is never freed here. Assigning the list already held returns
		/// early, so it is not freed and then stored.
		/// </summary>
		protected void SetReferences(TElXMLReferenceList Value)
		{
			if (Value == FReferences)
			{
				return;
			}
			if (FOwnReferences)
			{
				{
					object tempObject = FReferences;
					SBUtils.__Global.FreeAndNil(ref tempObject);
					FReferences = (SBXMLSec.TElXMLReferenceList)tempObject;
				}
			}
			FOwnReferences = false;
			FReferences = Value;
		}

		/// <summary>
		/// Rejects 0. Methods other than 3 and 4 drop the inclusive prefix list, so
		/// CanonicalizationMethod must be set before InclusiveNamespacesPrefixList.
		/// </summary>
		protected void SetCanonicalizationMethod(short Value)
		{
			if (Value == 0)
			{
				throw new EElXMLSecurityError(725058, "No canonicalization method used.");
			}
			FCanonicalizationMethod = Value;
			if ((FCanonicalizationMethod != 3) && (FCanonicalizationMethod != 4))
			{
				FInclNSPrefixList = "";
			}
		}

		/// <summary>
		/// Only methods 3 and 4 accept a prefix list; any other raises an error instead of ignoring
		/// the value.
		/// </summary>
		protected void SetInclusiveNamespacesPrefixList(string Value)
		{
			TElXMLSigner _this = this;
			if ((_this.CanonicalizationMethod == 3) || (_this.CanonicalizationMethod == 4))
			{
				FInclNSPrefixList = Value;
			}
			else
			{
				throw new EElXMLError(724996, "Canonicalization method doesn\'t support InclusiveNamespaces PrefixList.");
			}
		}

		/// <summary>
		/// Defaults: enveloped placement (4), key included in KeyInfo, an owned empty reference
		/// list, no XAdES helper, and remote-signing parameters created only on demand.
		/// </summary>
		public TElXMLSigner(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FSignatureType = 4;
			FIncludeKey = true;
			FReferences = new SBXMLSec.TElXMLReferenceList();
			FOwnReferences = true;
			FRemoteSigningParams = null;
			FEnvelopingObjectID = SBXMLDefs.__Global.EmptyXMLString;
			FXAdESProcessor = null;
		}

		public TElXMLSigner() : this(null)
		{
		}

		/// <summary>
		/// Releases the signature, the cached SignedInfo bytes and the remote-signing parameters;
		/// the XAdES helper is only dereferenced.
		/// </summary>
		public override void Destroy()
		{
			TElXMLSigner _this = this;
			_this.Clear();
			SBUtils.__Global.ReleaseString(ref FEnvelopingObjectID);
			{
				object tempObject = FRemoteSigningParams;
				SBUtils.__Global.FreeAndNil(ref tempObject);
				FRemoteSigningParams = (SBPublicKeyCrypto.TElRemoteSigningParams)tempObject;
			}
			FXAdESProcessor = null;
			base.Destroy();
		}

		/// <summary>
		/// Finishes an asynchronous signature; State must carry an operation response whose result
		/// is the signature value. Each ds:Signature element of Document is loaded into Signature
		/// in turn until one has an empty SignatureValue, the one InitiateAsyncSign wrote. That
		/// signature gets the value and, if required, KeyInfo, and XAdES unsigned properties
		/// follow. Signature keeps the last element loaded, and an error is raised if no unsigned
		/// one was found.
		/// </summary>
		public void CompleteAsyncSign(SBXMLCore.TElXMLDOMDocument Document, SBDC.TElDCAsyncState State)
		{
			TElXMLSigner _this = this;
			SBDC.TElDCBaseMessage Msg = State.FindMessageByType(SBDC.TElDCOperationResponseMessage.MetaClass.Instance);
			if (Msg == null)
			{
				throw new EElXMLSecurityError(725781, "Bad asynchronous operation state");
			}
			byte[] Value = (Msg as SBDC.TElDCOperationResponseMessage).OperationResult;
			SBXMLCore.TElXMLNodeSet Nodes = null;
			SBXMLCore.TElXMLCustomFormatter F = CreateFormatter();
			try
			{
				SBXMLCore.TElXMLNamespaceMap NSMap = new SBXMLCore.TElXMLNamespaceMap();
				NSMap.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
				try
				{
					Nodes = Document.SelectNodes("//ds:Signature", NSMap);
				}
				finally
				{
					Object tempObject = NSMap; SBUtils.__Global.FreeAndNil(ref tempObject); NSMap = (SBXMLCore.TElXMLNamespaceMap)tempObject;
				}
				bool Found = false;
				int i = Nodes.Count - 1;
				int FI3 = 0;
				if (FI3 <= i)
				{
					i++;
					do
					{
						if (Nodes.get_NodeDefault(FI3) is SBXMLCore.TElXMLDOMElement)
						{
							_this.Signature.LoadFromXML((Nodes.get_NodeDefault(FI3) as SBXMLCore.TElXMLDOMElement));
							if ((_this.Signature.SignatureValue.Value == null) || ((_this.Signature.SignatureValue.Value).Length == 0))
							{
								Found = true;
								_this.Signature.SignatureValue.Value = Value;
								_this.ReplaceSignatureValue(F);
								// KeyInfo is added only when IncludeKey is set, key data exists
								// and the loaded signature has none.
								if (((_this.IncludeKey) && (_this.KeyData != null)) && (_this.Signature.KeyInfo.IsEmpty()))
								{
									_this.Signature.KeyInfo.SetKeyData(_this.KeyData);
									if (!_this.Signature.KeyInfo.IsEmpty())
									{
										// Finds the insertion point by skipping following siblings
										// that are not node type 1 and taking the next one.
										// Example: SignatureValue, whitespace, Object gives
										// Object. SignatureValue followed only by whitespace gives
										// null, and KeyInfo is then appended.
										SBXMLCore.TElXMLDOMNode InsertBefore = FSignature.SignatureValue.XMLElement;
										while (true)
										{
											if (!((InsertBefore.NextSibling != null) && (InsertBefore.NextSibling.NodeType != 1)))
											{
												break;
											}
											InsertBefore = InsertBefore.NextSibling;
										}
										InsertBefore = InsertBefore.NextSibling;
										if (F != null)
										{
											F.Push(null);
											if (InsertBefore != null)
											{
												F.Push(FSignature.XMLElement);
												FSignature.XMLElement.InsertBefore(FSignature.KeyInfo.SaveToXML(Document, F), InsertBefore);
											}
											else
											{
												F.AppendElement(FSignature.XMLElement, FSignature.KeyInfo, Document);
											}
											F.Clear();
										}
										else if (InsertBefore != null)
										{
											FSignature.XMLElement.InsertBefore(FSignature.KeyInfo.SaveToXML(Document), InsertBefore);
										}
										else
										{
											FSignature.XMLElement.AppendChild(FSignature.KeyInfo.SaveToXML(Document));
										}
									}
								}
								// The helper is pointed at the qualifying properties and version
								// read from the document before timestamping, so InternalTimestamp
								// works on those.
								if (((_this.XAdESProcessor != null) && (_this.Signature.QualifyingProperties != null)))
								{
									_this.XAdESProcessor.QualifyingProperties = _this.Signature.QualifyingProperties;
									_this.XAdESProcessor.XAdESVersion = _this.Signature.QualifyingProperties.XAdESVersion;
									_this.InternalTimestamp(F);
								}
								// Only the first unsigned Signature is completed.
								break;
							}
						}
						FI3++;
					} while (FI3 != i);
				}
				if (!Found)
				{
					throw new EElXMLSecurityError(725782, "Pre-signed Signature element not found");
				}
			}
			finally
			{
				Object tempObject2 = F; SBUtils.__Global.FreeAndNil(ref tempObject2); F = (SBXMLCore.TElXMLCustomFormatter)tempObject2;
				Object tempObject4 = Nodes; SBUtils.__Global.FreeAndNil(ref tempObject4); Nodes = (SBXMLCore.TElXMLNodeSet)tempObject4;
				SBUtils.__Global.ReleaseArray(ref Value);
			}
		}

		/// <summary>
		/// Shorthand with no DC parameters and empty additional data.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign(ref SBXMLCore.TElXMLDOMNode Node)
		{
			TElXMLSigner _this = this;
			return _this.InitiateAsyncSign(null, ref Node, SBUtils.__Global.EmptyArray());
		}

		/// <summary>
		/// Shorthand with empty additional data.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, ref SBXMLCore.TElXMLDOMNode Node)
		{
			TElXMLSigner _this = this;
			return _this.InitiateAsyncSign(Pars, ref Node, SBUtils.__Global.EmptyArray());
		}

		/// <summary>
		/// Shorthand with no DC parameters.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign(ref SBXMLCore.TElXMLDOMNode Node, byte[] AdditionalData)
		{
			TElXMLSigner _this = this;
			return _this.InitiateAsyncSign(null, ref Node, AdditionalData);
		}

		/// <summary>
		/// Starts an asynchronous signature. It builds the Signature in async mode if none exists,
		/// saves it into Node with an empty value and caches the canonical UTF-8 SignedInfo in
		/// FSignedInfo. It returns a state holding a PKCS#1 sign request over that digest, which
		/// must be passed back with the document to CompleteAsyncSign. The digest method comes from
		/// SignatureMethod through the same lookup SignRSA uses.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, ref SBXMLCore.TElXMLDOMNode Node, byte[] AdditionalData)
		{
			TElXMLSigner _this = this;
			string RequestID = null;
			if (FSignature == null)
			{
				_this.GenerateSignatureAsync();
			}
			SBXMLCore.TElXMLCustomFormatter F = _this.CreateFormatter();
			string IDInf = default(string);
			byte[] IDInfA = default(byte[]);
			short Alg;
			byte[] Dgst = default(byte[]);
			try
			{
				_this.InternalSaveSignature(ref Node, F);
				// Canonicalized after saving, so the digest covers SignedInfo exactly as written,
				// including the digests InternalSaveSignature finalized.
				IDInf = FSignature.SignedInfo.XMLElement.GetOuterXMLCanonical(FCanonicalizationMethod, FInclNSPrefixList);
				IDInfA = SBStrUtils.__Global.StrToUTF8(IDInf);
				FSignedInfo = IDInfA;
				Alg = SBXMLSec.__Global.GetDigestMethodFromSignatureMethod(FSignatureMethod);
				Dgst = SBXMLSec.__Global.CalculateDigest(IDInfA, Alg, FCryptoProviderManager, null);
				return SBDCDef.__Global.DefaultDCRequestFactory().CreatePKCS1SignRequest("MainOperation", Dgst, SBXMLSec.__Global.DigestMethodToHashAlgorithm(Alg), FIncludeKey, AdditionalData, Pars, ref RequestID);
			}
			finally
			{
				Object tempObject = F; SBUtils.__Global.FreeAndNil(ref tempObject); F = (SBXMLCore.TElXMLCustomFormatter)tempObject;
				SBUtils.__Global.ReleaseArray(ref IDInfA);
				SBUtils.__Global.ReleaseArray(ref Dgst);
				SBUtils.__Global.ReleaseString(ref IDInf);
			}
		}

		/// <summary>
		/// Builds the Signature for local or remote signing; Save calls it when no signature exists
		/// yet.
		/// </summary>
		public void GenerateSignature()
		{
			TElXMLSigner _this = this;
			_this.InternalGenerateSignature(false);
		}

		/// <summary>
		/// Builds the Signature for InitiateAsyncSign, without the key checks.
		/// </summary>
		public void GenerateSignatureAsync()
		{
			TElXMLSigner _this = this;
			_this.InternalGenerateSignature(true);
		}

		/// <summary>
		/// Same as GenerateSignature.
		/// </summary>
		[ObsoleteAttribute("TElXMLSigner.Sign() method is deprecated. Use GenerateSignature() or GenerateSignatureAsync() method instead.")]
		public void Sign()
		{
			TElXMLSigner _this = this;
			_this.InternalGenerateSignature(false);
		}

		/// <summary>
		/// Writes and signs in one pass. It generates the Signature if needed, writes it and the
		/// final reference digests into the DOM, and canonicalizes the written SignedInfo with the
		/// configured method and prefix list. It then signs those UTF-8 bytes, replaces the empty
		/// SignatureValue element and adds XAdES unsigned properties. The order matters: the value
		/// must cover SignedInfo as written, and timestamps need the final SignatureValue.
		/// </summary>
		public void Save(ref SBXMLCore.TElXMLDOMNode Node)
		{
			TElXMLSigner _this = this;
			if (FSignature == null)
			{
				_this.GenerateSignature();
			}
			SBXMLCore.TElXMLCustomFormatter F = _this.CreateFormatter();
			string IDInf = default(string);
			try
			{
				_this.InternalSaveSignature(ref Node, F);
				IDInf = FSignature.SignedInfo.XMLElement.GetOuterXMLCanonical(FCanonicalizationMethod, FInclNSPrefixList);
				byte[] IDInfA = SBStrUtils.__Global.StrToUTF8(IDInf);
				FSignedInfo = IDInfA;
				_this.CalculateSignatureValue(FSignedInfo);
				_this.ReplaceSignatureValue(F);
				_this.InternalTimestamp(F);
			}
			finally
			{
				Object tempObject = F; SBUtils.__Global.FreeAndNil(ref tempObject); F = (SBXMLCore.TElXMLCustomFormatter)tempObject;
				SBUtils.__Global.ReleaseString(ref IDInf);
			}
		}

		/// <summary>
		/// Returns a new document holding only the Signature (type 1); if saving throws, the
		/// document is freed before the exception is rethrown. SignatureType stays 1 afterwards.
		/// </summary>
		public SBXMLCore.TElXMLDOMDocument SaveDetached()
		{
			TElXMLSigner _this = this;
			SBXMLCore.TElXMLDOMDocument Result = new SBXMLCore.TElXMLDOMDocument();
			try
			{
				SBXMLCore.TElXMLDOMNode TempNode = (SBXMLCore.TElXMLDOMNode)Result;

				FSignatureType = 1;
				_this.Save(ref TempNode);
			}
			catch (System.Exception)
			{
				Object tempObject = Result; SBUtils.__Global.FreeAndNil(ref tempObject); Result = (SBXMLCore.TElXMLDOMDocument)tempObject;
				throw;
			}
			return Result;
		}

		/// <summary>
		/// Appends the signature inside ParentElement (type 4) and returns the Signature element;
		/// SignatureType stays 4.
		/// </summary>
		public SBXMLCore.TElXMLDOMElement SaveEnveloped(SBXMLCore.TElXMLDOMElement ParentElement)
		{
			TElXMLSigner _this = this;
			SBXMLCore.TElXMLDOMNode TempNode = (SBXMLCore.TElXMLDOMNode)ParentElement;

			FSignatureType = 4;
			_this.Save(ref TempNode);
			return FSignature.XMLElement;
		}

		/// <summary>
		/// Places EnvelopingNode in an Object inside a new Signature (type 2), replacing the node
		/// in its parent, and returns the Signature element.
		/// </summary>
		public SBXMLCore.TElXMLDOMElement SaveEnveloping(SBXMLCore.TElXMLDOMNode EnvelopingNode)
		{
			TElXMLSigner _this = this;
			FSignatureType = 2;
			SBXMLCore.TElXMLDOMNode TempNode = (SBXMLCore.TElXMLDOMNode)EnvelopingNode;
			
			_this.Save(ref TempNode);
			return FSignature.XMLElement;
		}

		/// <summary>
		/// Recomputes reference digests ahead of saving. A reference whose URI is resolved is
		/// always updated. An unresolved reference is skipped when its type is Object, Manifest,
		/// SignatureProperties or SignatureProperty. InternalSaveSignature later digests any
		/// reference whose digest is still empty or whose local id names an element in the
		/// Signature.
		/// </summary>
		public void UpdateReferencesDigest()
		{
			if (FReferences == null)
			{
				return;
			}
			int i = FReferences.Count - 1;
			int FI4 = 0;
			if (FI4 <= i)
			{
				i++;
				do
				{
					SBXMLSec.TElXMLReference r = FReferences[FI4];
					if (r.IsURIResolved() || ((r.RefType != "http://www.w3.org/2000/09/xmldsig#Object") && (r.RefType != "http://www.w3.org/2000/09/xmldsig#Manifest") && (r.RefType != "http://www.w3.org/2000/09/xmldsig#SignatureProperties") && (r.RefType != "http://www.w3.org/2000/02/xmldsig#SignatureProperty")))
					{
						r.UpdateDigestValue(FCryptoProviderManager, null);
					}
					FI4++;
				} while (FI4 != i);
			}
		}

		/// <summary>
		/// Setting goes through SetReferences, which leaves ownership of the new list with the
		/// caller.
		/// </summary>
		public TElXMLReferenceList References
		{
			get
			{
				return FReferences;
			}

			set
			{
				TElXMLSigner _this = this;
				_this.SetReferences(value);
			}
		}
		
		/// <summary>
		/// Created on first read.
		/// </summary>
		public SBPublicKeyCrypto.TElRemoteSigningParams RemoteSigningParams
		{
			get
			{
				TElXMLSigner _this = this;
				return _this.GetRemoteSigningParams();
			}
		}

		/// <summary>
		/// Not owned by the signer.
		/// </summary>
		public SBXMLAdESIntf.TElXAdESSigner XAdESProcessor
		{
			get
			{
				return FXAdESProcessor;
			}

			set
			{
				FXAdESProcessor = value;
			}
		}

		/// <summary>
		/// The setter rejects 0 and may clear the prefix list.
		/// </summary>
		public short CanonicalizationMethod
		{
			get
			{
				return FCanonicalizationMethod;
			}

			set
			{
				TElXMLSigner _this = this;
				_this.SetCanonicalizationMethod(value);
			}
		}

		/// <summary>
		/// Can be set only while the canonicalization method is 3 or 4.
		/// </summary>
		public string InclusiveNamespacesPrefixList
		{
			get
			{
				return FInclNSPrefixList;
			}

			set
			{
				TElXMLSigner _this = this;
				_this.SetInclusiveNamespacesPrefixList(value);
			}
		}

		/// <summary>
		/// Overwritten by SaveDetached, SaveEnveloped and SaveEnveloping, and read by
		/// InternalSaveSignature.
		/// </summary>
		public short SignatureType
		{
			get
			{
				return FSignatureType;
			}

			set
			{
				FSignatureType = value;
			}
		}

		/// <summary>
		/// Copied into the Signature by InternalGenerateSignature; 1 clears the signature prefix.
		/// </summary>
		public short SignatureCompliance
		{
			get
			{
				return FSignatureCompliance;
			}

			set
			{
				FSignatureCompliance = value;
			}
		}

		/// <summary>
		/// 1 selects HMAC; 0 is the only type that async mode accepts.
		/// </summary>
		public short SignatureMethodType
		{
			get
			{
				return FSignatureMethodType;
			}

			set
			{
				FSignatureMethodType = value;
			}
		}

		/// <summary>
		/// HMAC variant 0–6, used only when SignatureMethodType is 1.
		/// </summary>
		public short MACMethod
		{
			get
			{
				return FMACMethod;
			}

			set
			{
				FMACMethod = value;
			}
		}

		/// <summary>
		/// Method number that InternalGenerateSignature maps to a URI; it is not used for the URI
		/// when the type is HMAC.
		/// </summary>
		public short SignatureMethod
		{
			get
			{
				return FSignatureMethod;
			}

			set
			{
				FSignatureMethod = value;
			}
		}

		public bool IncludeKey
		{
			get
			{
				return FIncludeKey;
			}

			set
			{
				FIncludeKey = value;
			}
		}

		/// <summary>
		/// Copied into KeyInfo.KeyName on every generation.
		/// </summary>
		public string KeyName
		{
			get
			{
				return FKeyName;
			}

			set
			{
				FKeyName = value;
			}
		}

		/// <summary>
		/// Used only when saving in enveloping mode.
		/// </summary>
		public string EnvelopingObjectID
		{
			get
			{
				return FEnvelopingObjectID;
			}

			set
			{
				FEnvelopingObjectID = value;
			}
		}

		/// <summary>
		/// Handlers are combined; attaching one makes CreateFormatter return a formatter.
		/// </summary>
		public event TSBXMLFormatElementEvent OnFormatElement
		{
			add
			{
				FOnFormatElement = ((TSBXMLFormatElementEvent)System.Delegate.Combine(FOnFormatElement, value));
			}
			remove
			{
				FOnFormatElement = ((TSBXMLFormatElementEvent)System.Delegate.Remove(FOnFormatElement, value));
			}
		}
		
		public event TSBXMLFormatTextEvent OnFormatText
		{
			add
			{
				FOnFormatText = ((TSBXMLFormatTextEvent)System.Delegate.Combine(FOnFormatText, value));
			}
			remove
			{
				FOnFormatText = ((TSBXMLFormatTextEvent)System.Delegate.Remove(FOnFormatText, value));
			}
		}
		
		/// <summary>
		/// While any handler is attached, SignRSA and SignGOST pass the digest to it, and
		/// InternalGenerateSignature no longer requires key data.
		/// </summary>
		public event TSBXMLRemoteSignEvent OnRemoteSign
		{
			add
			{
				FOnRemoteSign = ((TSBXMLRemoteSignEvent)System.Delegate.Combine(FOnRemoteSign, value));
			}
			remove
			{
				FOnRemoteSign = ((TSBXMLRemoteSignEvent)System.Delegate.Remove(FOnRemoteSign, value));
			}
		}
	}
}
