/*
 * Shared helpers for XML signature and encryption code: numeric codes for digest, signature, MAC,
 * key-info, encryption and key-wrap choices, plus tables that convert digest codes to library hash
 * identifiers and to W3C URIs and back, and signature methods to their digests. The digest
 * functions turn a digest code into a hash identifier, run a TElHashFunction over a buffer or
 * stream and free it in a finally block. FormatRDN renders a distinguished-name entry as text
 * using the static RDNDescriptorMapInt, which every caller shares and RDNDescriptorMap exposes.
 * Smaller helpers strip leading zero bytes, parse URN-style OIDs, map the MGF1 URI and convert
 * between hex text and bytes.
 */
using System;

namespace SBXMLSec
{
	internal partial class __Global
	{
		/// <summary>
		/// Digest method codes; 7 is skipped, so DigestMethodToHashAlgorithm throws on it and
		/// DigestMethodToURI returns EmptyXMLString for it. Each code must stay matched in
		/// DigestMethodToHashAlgorithm, HashAlgorithmToDigestMethod, DigestMethodToURI and
		/// URIToDigestMethod.
		/// </summary>
		public const short xdmMD5 = (short) 0;
		public const short xdmSHA1 = (short) 1;
		public const short xdmSHA224 = (short) 2;
		public const short xdmSHA256 = (short) 3;
		public const short xdmSHA384 = (short) 4;
		public const short xdmSHA512 = (short) 5;
		public const short xdmRIPEMD160 = (short) 6;
		public const short xdmGOST = (short) 8;
		public const short xdmWhirlpool = (short) 9;
		public const short xdmSHA3_224 = (short) 10;
		public const short xdmSHA3_256 = (short) 11;
		public const short xdmSHA3_384 = (short) 12;
		public const short xdmSHA3_512 = (short) 13;
		public const short xmtSig = (short) 0;
		public const short xmtMAC = (short) 1;
		/// <summary>
		/// Detached, enveloping and enveloped take the separate bits 1, 2 and 4 rather than
		/// consecutive values.
		/// </summary>
		public const short xstDetached = (short) 1;
		public const short xstEnveloping = (short) 2;
		public const short xstEnveloped = (short) 4;
		/// <summary>
		/// Signature method codes 0 to 27; GetDigestMethodFromSignatureMethod has a case for every
		/// one of them and throws on any other value.
		/// </summary>
		public const short xsmDSS = (short) 0;
		public const short xsmRSA_MD5 = (short) 1;
		public const short xsmRSA_SHA1 = (short) 2;
		public const short xsmRSA_SHA256 = (short) 3;
		public const short xsmRSA_SHA384 = (short) 4;
		public const short xsmRSA_SHA512 = (short) 5;
		public const short xsmRSA_RIPEMD160 = (short) 6;
		public const short xsmECDSA_SHA1 = (short) 7;
		public const short xsmGOST1994 = (short) 8;
		public const short xsmGOST2001 = (short) 9;
		public const short xsmRSA_SHA224 = (short) 10;
		public const short xsmRSA_Whirlpool = (short) 11;
		public const short xsmDSA_SHA256 = (short) 12;
		public const short xsmECDSA_SHA224 = (short) 13;
		public const short xsmECDSA_SHA256 = (short) 14;
		public const short xsmECDSA_SHA384 = (short) 15;
		public const short xsmECDSA_SHA512 = (short) 16;
		public const short xsmECDSA_RIPEMD160 = (short) 17;
		public const short xsmECDSA_Whirlpool = (short) 18;
		public const short xsmRSA_PSS = (short) 19;
		public const short xsmRSA_PSS_MD5_MGF1 = (short) 20;
		public const short xsmRSA_PSS_SHA1_MGF1 = (short) 21;
		public const short xsmRSA_PSS_SHA224_MGF1 = (short) 22;
		public const short xsmRSA_PSS_SHA256_MGF1 = (short) 23;
		public const short xsmRSA_PSS_SHA384_MGF1 = (short) 24;
		public const short xsmRSA_PSS_SHA512_MGF1 = (short) 25;
		public const short xsmRSA_PSS_RIPEMD160_MGF1 = (short) 26;
		public const short xsmRSA_PSS_Whirlpool_MGF1 = (short) 27;
		public const short xmmHMAC_MD5 = (short) 0;
		public const short xmmHMAC_SHA1 = (short) 1;
		public const short xmmHMAC_SHA224 = (short) 2;
		public const short xmmHMAC_SHA256 = (short) 3;
		public const short xmmHMAC_SHA384 = (short) 4;
		public const short xmmHMAC_SHA512 = (short) 5;
		public const short xmmHMAC_RIPEMD160 = (short) 6;
		/// <summary>
		/// The X.509 key-info codes are the single bits 1 to 16, while the PGP codes below restart
		/// at 0 and 1, so the two sets overlap in value.
		/// </summary>
		public const short xkidX509IssuerSerial = (short) 1;
		public const short xkidX509SKI = (short) 2;
		public const short xkidX509SubjectName = (short) 4;
		public const short xkidX509Certificate = (short) 8;
		public const short xkidX509CRL = (short) 16;
		public const short xkidPGPKeyID = (short) 0;
		public const short xkidPGPKeyPacket = (short) 1;
		public const short xedtElement = (short) 0;
		public const short xedtContent = (short) 1;
		public const short xedtExternal = (short) 2;
		public const short xem3DES = (short) 0;
		public const short xemAES = (short) 1;
		public const short xemCamellia = (short) 2;
		public const short xemDES = (short) 3;
		public const short xemRC4 = (short) 4;
		public const short xemSEED = (short) 5;
		public const short xemAES_GCM = (short) 6;
		public const short xktRSA15 = (short) 0;
		public const short xktRSAOAEP = (short) 1;
		public const short xetKeyTransport = (short) 0;
		public const short xetKeyWrap = (short) 1;
		public const short xwm3DES = (short) 0;
		public const short xwmAES128 = (short) 1;
		public const short xwmAES192 = (short) 2;
		public const short xwmAES256 = (short) 3;
		public const short xwmCamellia128 = (short) 4;
		public const short xwmCamellia192 = (short) 5;
		public const short xwmCamellia256 = (short) 6;
		public const short xwmSEED = (short) 7;
		public const short xscDSIG = (short) 0;
		public const short xscEBICS = (short) 1;
		public const short xekfRFC4050 = (short) 0;
		public const short xekfDSIG11 = (short) 1;
		public const short xeptInteger = (short) 0;
		public const short xeptHex = (short) 1;
		/// <summary>
		/// Messages passed to the exceptions thrown here; SXMLUnsupportedMaskGenerationFunction
		/// carries a {0} placeholder that URIToMaskGenerationFunction fills with the rejected URI.
		/// </summary>
		public const string SXMLReferenceNoContext = "Reference requires a context";
		public const string SXMLUnsupportedECFieldType = "Unsupported EC field type";
		public const string SXMLNotSupportedAlgorithm = "Unsupported algorithm";
		internal const string SXMLInternalError = "Internal error";
		internal const string SXMLInvalidPublicKey = "Invalid public key";
		internal const string SXMLTranformChainNoData = "Transform chain returned no data";
		internal const string SXMLUnsupportedHashAlgorithm = "Hash algorithm not supported";
		internal const string SXMLUnsupportedPrimeNumberType = "Unsupported prime number type";
		internal const string SXMLNoSigningCertificate = "Signing Certificate not present in the Certificate Storage";
		internal const string SXMLUnsupportedMaskGenerationFunction = "Mask generation function is unknown or unsupported: {0}";
		internal const string SXMLWrongRdnValue = "Wrong RDN value format";
		/// <summary>
		/// DefaultDigestMethod is xdmSHA256, the same digest GetDigestMethodFromSignatureMethod
		/// returns for plain xsmRSA_PSS.
		/// </summary>
		internal const short DefaultDigestMethod = xdmSHA256;
		/// <summary>
		/// The only mask generation function value with a URI: MaskGenerationFunctionToURI and
		/// URIToMaskGenerationFunction map 513 to and from the MGF1 URI.
		/// </summary>
		internal const int DefaultMaskGenerationFunction = 513;
		/// <summary>
		/// DefaultSaltLength (32) is also the character-code threshold FormatRDN uses to find
		/// leading and trailing characters to hex-escape.
		/// </summary>
		internal const int DefaultSaltLength = 32;
		internal const int DefaultTrailerField = 1;
		/// <summary>
		/// Process-wide map from which FormatRDN reads attribute order, descriptor names,
		/// ReverseOrder and Separator.
		/// </summary>
		internal static TElXMLDescriptorMap RDNDescriptorMapInt = new TElXMLDescriptorMap();
		/// <summary>
		/// Advanced in this file only by TickCounter.
		/// </summary>
		internal static long G_TickCounter = 0;
		/// <summary>
		/// Same as the two-argument form with KeepTrailingZero set to true, so one zero byte of a
		/// leading run is kept.
		/// </summary>
		public static byte[] ToCryptoBinary(byte[] Buf)
		{
			byte[] result;
			result = ToCryptoBinary(Buf, true);
			return result;
		}
		public static byte[] ToCryptoBinary(byte[] Buf, bool KeepTrailingZero)
		{
			int I;
			byte[] Res = null;
			I = 0;
			while ((I < (((Buf) != null) ? ((Array) (Buf)).Length : 0)) && (Buf[I] == (0)))
				I++;
			// With KeepTrailingZero true a single leading zero does not trigger a copy, so {0,5}
			// is returned as the very array passed in; callers may receive Buf itself rather than
			// a new array.
			if ((I > 1) || ((!KeepTrailingZero) && (I > 0)))
			{
				if (KeepTrailingZero)
					I--;
				SBUtils.__Global.SetLength(ref Res, (((Buf) != null) ? ((Array) (Buf)).Length : 0) - I);
				// The length check covers an all-zero input that leaves nothing to move: {0,0}
				// with KeepTrailingZero false gives an empty array, while with it true it gives
				// {0}.
				if ((((Buf) != null) ? ((Array) (Buf)).Length : 0) - I > 0)
					SBUtils.__Global.SBMove(Buf, I, Res, 0, (((Buf) != null) ? ((Array) (Buf)).Length : 0) - I);
			}
			else
				Res = Buf;
			return Res;
		}
		/// <summary>
		/// The three Find helpers differ only in the namespace URI and prefix passed to
		/// FindChildElement; the XAdES one takes the namespace from the caller and passes an empty
		/// prefix.
		/// </summary>
		public static SBXMLCore.TElXMLDOMElement FindChildElementEnc(SBXMLCore.TElXMLDOMElement Element, string Name)
		{
			SBXMLCore.TElXMLDOMElement result;
			result = SBXMLUtils.__Global.FindChildElement(Element, Name, "http://www.w3.org/2001/04/xmlenc#", "xenc");
			return result;
		}
		public static SBXMLCore.TElXMLDOMElement FindChildElementSig(SBXMLCore.TElXMLDOMElement Element, string Name)
		{
			SBXMLCore.TElXMLDOMElement result;
			result = SBXMLUtils.__Global.FindChildElement(Element, Name, "http://www.w3.org/2000/09/xmldsig#", "ds");
			return result;
		}
		public static SBXMLCore.TElXMLDOMElement FindChildElementXAdES(SBXMLCore.TElXMLDOMElement Element, string Name, string NamespaceURI)
		{
			SBXMLCore.TElXMLDOMElement result;
			result = SBXMLUtils.__Global.FindChildElement(Element, Name, NamespaceURI, "");
			return result;
		}
		/// <summary>
		/// Digests with no algorithm parameters and with null for both the provider manager and the
		/// provider.
		/// </summary>
		public static byte[] CalculateDigest(byte[] Buf, short aMethod)
		{
			byte[] result;
			result = CalculateDigest(Buf, aMethod, (SBCryptoProv.TElCustomCryptoProviderManager) (null), (SBCryptoProv.TElCustomCryptoProvider) (null));
			return result;
		}
		/// <summary>
		/// An unsupported aMethod throws in DigestMethodToHashAlgorithm before any hash object
		/// exists. A null or empty Buf skips Update, so the result is Finish on an untouched hash,
		/// the digest of empty input.
		/// </summary>
		public static byte[] CalculateDigest(byte[] Buf, short aMethod, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider Prov)
		{
			byte[] result = null;
			SBHashFunction.TElHashFunction HashFunction;
			SBUtils.__Global.SetLength(ref result, 0);
			HashFunction = new SBHashFunction.TElHashFunction(DigestMethodToHashAlgorithm(aMethod), (SBCryptoProv.TElCPParameters) (null), Manager, Prov);
			try
			{
				if ((((Buf) != null) ? ((Array) (Buf)).Length : 0) > 0)
					HashFunction.Update(Buf, 0, (((Buf) != null) ? ((Array) (Buf)).Length : 0));
				result = HashFunction.Finish();
			}
			finally
			{
				// The hash object is freed whether Finish succeeds or throws.
				object TempObject = HashFunction;
				SBUtils.__Global.FreeAndNil(ref TempObject);
				HashFunction = (SBHashFunction.TElHashFunction) (TempObject);
			}
			return result;
		}
		/// <summary>
		/// Like the overload above, but the provider parameters come from Parameters and are owned
		/// here: they are freed in the finally block together with the hash object. A null
		/// Parameters gives null provider parameters.
		/// </summary>
		public static byte[] CalculateDigest(byte[] Buf, short aMethod, TElXMLAlgorithmParameters Parameters, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider Prov)
		{
			byte[] result = null;
			SBHashFunction.TElHashFunction HashFunction;
			SBCryptoProv.TElCPParameters CPParameters;
			SBUtils.__Global.SetLength(ref result, 0);
			CPParameters = null;
			if (Parameters != null)
				CPParameters = Parameters.GetCryptoProviderParameters();
			HashFunction = new SBHashFunction.TElHashFunction(DigestMethodToHashAlgorithm(aMethod), CPParameters, Manager, Prov);
			try
			{
				if ((((Buf) != null) ? ((Array) (Buf)).Length : 0) > 0)
					HashFunction.Update(Buf, 0, (((Buf) != null) ? ((Array) (Buf)).Length : 0));
				result = HashFunction.Finish();
			}
			finally
			{
				object TempObject = HashFunction;
				SBUtils.__Global.FreeAndNil(ref TempObject);
				HashFunction = (SBHashFunction.TElHashFunction) (TempObject);
				TempObject = CPParameters;
				SBUtils.__Global.FreeAndNil(ref TempObject);
				CPParameters = (SBCryptoProv.TElCPParameters) (TempObject);
			}
			return result;
		}
		/// <summary>
		/// Count is passed unchanged to UpdateStream, which decides how much of Stream is read; the
		/// hash object is freed afterwards as in CalculateDigest.
		/// </summary>
		public static byte[] CalculateDigestStream(System.IO.Stream Stream, long Count, short aMethod, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider Prov)
		{
			byte[] result = null;
			SBHashFunction.TElHashFunction HashFunction;
			SBUtils.__Global.SetLength(ref result, 0);
			HashFunction = new SBHashFunction.TElHashFunction(DigestMethodToHashAlgorithm(aMethod), (SBCryptoProv.TElCPParameters) (null), Manager, Prov);
			try
			{
				HashFunction.UpdateStream(Stream, Count);
				result = HashFunction.Finish();
			}
			finally
			{
				object TempObject = HashFunction;
				SBUtils.__Global.FreeAndNil(ref TempObject);
				HashFunction = (SBHashFunction.TElHashFunction) (TempObject);
			}
			return result;
		}
		/// <summary>
		/// Maps an xdm code to the hash identifier TElHashFunction takes;
		/// HashAlgorithmToDigestMethod holds the reverse table, so a change here must be made there
		/// too. The identifiers are not ordered like the codes (SHA3-256 takes 28946 while SHA3-384
		/// takes 28944), so no arithmetic can replace the table.
		/// </summary>
		public static int DigestMethodToHashAlgorithm(short DigestMethod)
		{
			int result;
			switch (DigestMethod)
			{
				case xdmMD5 :
				{
					result = 28930;
					break;
				}
				case xdmSHA1 :
				{
					result = 28929;
					break;
				}
				case xdmSHA224 :
				{
					result = 28935;
					break;
				}
				case xdmSHA256 :
				{
					result = 28932;
					break;
				}
				case xdmSHA384 :
				{
					result = 28933;
					break;
				}
				case xdmSHA512 :
				{
					result = 28934;
					break;
				}
				case xdmRIPEMD160 :
				{
					result = 28937;
					break;
				}
				case xdmGOST :
				{
					result = 28940;
					break;
				}
				case xdmWhirlpool :
				{
					result = 28941;
					break;
				}
				case xdmSHA3_224 :
				{
					result = 28943;
					break;
				}
				case xdmSHA3_256 :
				{
					result = 28946;
					break;
				}
				case xdmSHA3_384 :
				{
					result = 28944;
					break;
				}
				case xdmSHA3_512 :
				{
					result = 28945;
					break;
				}
				default:
				{
					// Any code without a case, such as the unused 7, ends here with error 725763.
					throw new SBXMLDefs.EElXMLSecurityError(725763, SXMLUnsupportedHashAlgorithm);
				}
			}
			return result;
		}
		/// <summary>
		/// Unlike the other mappings, an unknown code does not throw but returns EmptyXMLString, so
		/// a caller sees an empty value rather than an exception.
		/// </summary>
		public static string DigestMethodToURI(short DigestMethod)
		{
			string result;
			result = SBXMLDefs.__Global.EmptyXMLString;
			switch (DigestMethod)
			{
				case xdmMD5 :
				{
					result = "http://www.w3.org/2001/04/xmldsig-more#md5";
					break;
				}
				case xdmSHA1 :
				{
					result = "http://www.w3.org/2000/09/xmldsig#sha1";
					break;
				}
				case xdmSHA224 :
				{
					result = "http://www.w3.org/2001/04/xmldsig-more#sha224";
					break;
				}
				case xdmSHA256 :
				{
					result = "http://www.w3.org/2001/04/xmlenc#sha256";
					break;
				}
				case xdmSHA384 :
				{
					result = "http://www.w3.org/2001/04/xmldsig-more#sha384";
					break;
				}
				case xdmSHA512 :
				{
					result = "http://www.w3.org/2001/04/xmlenc#sha512";
					break;
				}
				case xdmRIPEMD160 :
				{
					result = "http://www.w3.org/2001/04/xmlenc#ripemd160";
					break;
				}
				case xdmGOST :
				{
					// GOST has no fixed string here: the URI written is the DefaultVersion of a
					// descriptor, and URIToDigestMethod recognises it through that descriptor's
					// IsEqual.
					result = SBXMLDefs.__Global.xmlDigestMethodGOSTR3411.DefaultVersion;
					break;
				}
				case xdmWhirlpool :
				{
					result = "http://www.w3.org/2007/05/xmldsig-more#whirlpool";
					break;
				}
				case xdmSHA3_224 :
				{
					result = "http://www.w3.org/2007/05/xmldsig-more#sha3-224";
					break;
				}
				case xdmSHA3_256 :
				{
					result = "http://www.w3.org/2007/05/xmldsig-more#sha3-256";
					break;
				}
				case xdmSHA3_384 :
				{
					result = "http://www.w3.org/2007/05/xmldsig-more#sha3-384";
					break;
				}
				case xdmSHA3_512 :
				{
					result = "http://www.w3.org/2007/05/xmldsig-more#sha3-512";
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Inverse of DigestMethodToURI using exact, case-sensitive comparison, so a URI that
		/// differs in case or has surrounding spaces throws. An unknown URI raises EElXMLError, not
		/// the EElXMLSecurityError the other mappings use.
		/// </summary>
		public static short URIToDigestMethod(string DigestMethod)
		{
			short result;
			if (DigestMethod == "http://www.w3.org/2001/04/xmldsig-more#md5")
				result = xdmMD5;
			else
				if (DigestMethod == "http://www.w3.org/2000/09/xmldsig#sha1")
					result = xdmSHA1;
				else
					if (DigestMethod == "http://www.w3.org/2001/04/xmldsig-more#sha224")
						result = xdmSHA224;
					else
						if (DigestMethod == "http://www.w3.org/2001/04/xmlenc#sha256")
							result = xdmSHA256;
						else
							if (DigestMethod == "http://www.w3.org/2001/04/xmldsig-more#sha384")
								result = xdmSHA384;
							else
								if (DigestMethod == "http://www.w3.org/2001/04/xmlenc#sha512")
									result = xdmSHA512;
								else
									if (DigestMethod == "http://www.w3.org/2001/04/xmlenc#ripemd160")
										result = xdmRIPEMD160;
									else
										if (SBXMLDefs.__Global.xmlDigestMethodGOSTR3411.IsEqual(DigestMethod))
											result = xdmGOST;
										else
											if (DigestMethod == "http://www.w3.org/2007/05/xmldsig-more#whirlpool")
												result = xdmWhirlpool;
											else
												if (DigestMethod == "http://www.w3.org/2007/05/xmldsig-more#sha3-224")
													result = xdmSHA3_224;
												else
													if (DigestMethod == "http://www.w3.org/2007/05/xmldsig-more#sha3-256")
														result = xdmSHA3_256;
													else
														if (DigestMethod == "http://www.w3.org/2007/05/xmldsig-more#sha3-384")
															result = xdmSHA3_384;
														else
															if (DigestMethod == "http://www.w3.org/2007/05/xmldsig-more#sha3-512")
																result = xdmSHA3_512;
															else
																throw new SBXMLDefs.EElXMLError(725763, SXMLUnsupportedHashAlgorithm);
			return result;
		}
		/// <summary>
		/// Gives the digest a signature method uses, e.g. xsmECDSA_SHA384 (15) gives xdmSHA384 (4).
		/// Both GOST methods give xdmGOST, xsmDSS gives xdmSHA1 and plain xsmRSA_PSS gives
		/// xdmSHA256; the MGF1 variants give the digest in their name.
		/// </summary>
		public static short GetDigestMethodFromSignatureMethod(short SignatureMethod)
		{
			short result;
			switch (SignatureMethod)
			{
				case xsmDSS :
				{
					result = xdmSHA1;
					break;
				}
				case xsmRSA_SHA1 :
				{
					result = xdmSHA1;
					break;
				}
				case xsmRSA_SHA256 :
				{
					result = xdmSHA256;
					break;
				}
				case xsmRSA_SHA384 :
				{
					result = xdmSHA384;
					break;
				}
				case xsmRSA_SHA512 :
				{
					result = xdmSHA512;
					break;
				}
				case xsmRSA_MD5 :
				{
					result = xdmMD5;
					break;
				}
				case xsmRSA_RIPEMD160 :
				{
					result = xdmRIPEMD160;
					break;
				}
				case xsmGOST1994 :
				{
					result = xdmGOST;
					break;
				}
				case xsmGOST2001 :
				{
					result = xdmGOST;
					break;
				}
				case xsmRSA_SHA224 :
				{
					result = xdmSHA224;
					break;
				}
				case xsmRSA_Whirlpool :
				{
					result = xdmWhirlpool;
					break;
				}
				case xsmDSA_SHA256 :
				{
					result = xdmSHA256;
					break;
				}
				case xsmECDSA_SHA1 :
				{
					result = xdmSHA1;
					break;
				}
				case xsmECDSA_SHA224 :
				{
					result = xdmSHA224;
					break;
				}
				case xsmECDSA_SHA256 :
				{
					result = xdmSHA256;
					break;
				}
				case xsmECDSA_SHA384 :
				{
					result = xdmSHA384;
					break;
				}
				case xsmECDSA_SHA512 :
				{
					result = xdmSHA512;
					break;
				}
				case xsmECDSA_RIPEMD160 :
				{
					result = xdmRIPEMD160;
					break;
				}
				case xsmECDSA_Whirlpool :
				{
					result = xdmWhirlpool;
					break;
				}
				case xsmRSA_PSS :
				{
					result = xdmSHA256;
					break;
				}
				case xsmRSA_PSS_MD5_MGF1 :
				{
					result = xdmMD5;
					break;
				}
				case xsmRSA_PSS_SHA1_MGF1 :
				{
					result = xdmSHA1;
					break;
				}
				case xsmRSA_PSS_SHA224_MGF1 :
				{
					result = xdmSHA224;
					break;
				}
				case xsmRSA_PSS_SHA256_MGF1 :
				{
					result = xdmSHA256;
					break;
				}
				case xsmRSA_PSS_SHA384_MGF1 :
				{
					result = xdmSHA384;
					break;
				}
				case xsmRSA_PSS_SHA512_MGF1 :
				{
					result = xdmSHA512;
					break;
				}
				case xsmRSA_PSS_RIPEMD160_MGF1 :
				{
					result = xdmRIPEMD160;
					break;
				}
				case xsmRSA_PSS_Whirlpool_MGF1 :
				{
					result = xdmWhirlpool;
					break;
				}
				default:
				{
					throw new SBXMLDefs.EElXMLSecurityError(725763, SXMLUnsupportedHashAlgorithm);
				}
			}
			return result;
		}
		/// <summary>
		/// Reverse of DigestMethodToHashAlgorithm; an identifier that table does not produce throws
		/// 725763.
		/// </summary>
		public static short HashAlgorithmToDigestMethod(int HashAlgorithm)
		{
			short result;
			switch (HashAlgorithm)
			{
				case 28930 :
				{
					result = xdmMD5;
					break;
				}
				case 28929 :
				{
					result = xdmSHA1;
					break;
				}
				case 28935 :
				{
					result = xdmSHA224;
					break;
				}
				case 28932 :
				{
					result = xdmSHA256;
					break;
				}
				case 28933 :
				{
					result = xdmSHA384;
					break;
				}
				case 28934 :
				{
					result = xdmSHA512;
					break;
				}
				case 28937 :
				{
					result = xdmRIPEMD160;
					break;
				}
				case 28940 :
				{
					result = xdmGOST;
					break;
				}
				case 28941 :
				{
					result = xdmWhirlpool;
					break;
				}
				case 28943 :
				{
					result = xdmSHA3_224;
					break;
				}
				case 28946 :
				{
					result = xdmSHA3_256;
					break;
				}
				case 28944 :
				{
					result = xdmSHA3_384;
					break;
				}
				case 28945 :
				{
					result = xdmSHA3_512;
					break;
				}
				default:
				{
					throw new SBXMLDefs.EElXMLSecurityError(725763, SXMLUnsupportedHashAlgorithm);
				}
			}
			return result;
		}
		/// <summary>
		/// Builds Name=Value pairs joined by the map's Separator. Attributes are first ordered by
		/// their map order from GetOrder. Each is then written under its descriptor name with an
		/// escaped text value, or, when the map has no name for it, under the OIDToStr text with
		/// '#' plus the encoded ASN.1 tag. An RDN with no entries gives an empty string.
		/// </summary>
		public static string FormatRDN(SBRDN.TElRelativeDistinguishedName RDN)
		{
			string result;
			string S = null;
			string Value = null;
			string EscapedValue = null;
			int[] Out = null;
			int[] Priority = null;
			byte[] RawValue = null;
			bool Found;
			int I;
			int J;
			int ABegin;
			int AEnd;
			int AI;
			result = "";
			try
			{
				SBUtils.__Global.SetLength(ref Out, 0);
				SBUtils.__Global.SetLength(ref Out, RDN.Count);
				SBUtils.__Global.SetLength(ref Priority, 0);
				SBUtils.__Global.SetLength(ref Priority, RDN.Count);
				J = Int32.MaxValue;
				I = 0;
				AEnd = (((Priority) != null) ? ((Array) (Priority)).Length : 0) - 1;
				for (AI = 0; AI <= AEnd; AI++)
				{
					Priority[AI] = RDNDescriptorMapInt.GetOrder(RDN.get_OIDs(AI));
					if (Priority[AI] >= 0)
					{
						if (Priority[AI] < J)
							J = Priority[AI];
					}
					if (Priority[AI] > I)
						I = Priority[AI];
				}
				int TempForVar;
				// Counting sort: for each order from 0 to I, the indices with that order are
				// appended in index order, with J as the next free slot in Out. Example: orders
				// {2, -1, 0} give Out = {2, 0} after this loop.
				J = 0;
				TempForVar = I;
				for (ABegin = J; ABegin <= TempForVar; ABegin++)
				{
					AEnd = (((Priority) != null) ? ((Array) (Priority)).Length : 0) - 1;
					for (AI = 0; AI <= AEnd; AI++)
					{
						if (Priority[AI] == ABegin)
						{
							Out[J] = AI;
							J++;
						}
					}
				}
				// Entries with order -1 go last, in reverse index order when ReverseOrder is set
				// and in index order otherwise; with {2, -1, 0} Out ends as {2, 0, 1}.
				if (RDNDescriptorMapInt.ReverseOrder)
				{
					for (I = (((Priority) != null) ? ((Array) (Priority)).Length : 0) - 1; I >= 0; I--)
					{
						if (Priority[I] == (-1))
						{
							Out[J] = I;
							J++;
						}
					}
				}
				else
				{
					for (I = 0; I <= ((((Priority) != null) ? ((Array) (Priority)).Length : 0) - 1); I++)
					{
						if (Priority[I] == (-1))
						{
							Out[J] = I;
							J++;
						}
					}
				}
				for (I = 0; I <= ((((Out) != null) ? ((Array) (Out)).Length : 0) - 1); I++)
				{
					// The name comes from the map when it has one; otherwise the OIDToStr text is
					// used and Found stays false, which selects the binary form below. An
					// attribute whose name is still empty is skipped, separator included.
					S = RDNDescriptorMapInt.FindDescriptor(RDN.get_OIDs(Out[I]));
					Found = SBStrUtils.__Global.StringLength(S) > 0;
					if (SBStrUtils.__Global.StringLength(S) <= 0)
						S = SBStrUtils.__Global.OIDToStr(RDN.get_OIDs(Out[I]));
					if (SBStrUtils.__Global.StringLength(S) > 0)
					{
						if (SBStrUtils.__Global.StringLength(result) > 0)
							result = result + RDNDescriptorMapInt.Separator;
						if (Found)
						{
							Value = SBRDN.__Global.GetRDNStringValue(RDN, Out[I]);
							// ABegin counts the leading and J the trailing characters whose code
							// is at most DefaultSaltLength (32), that is spaces and control
							// characters.
							ABegin = 0;
							AEnd = SBStrUtils.__Global.StringLength(Value) - 1;
							for (AI = 0; AI <= AEnd; AI++)
							{
								if ((int) (Value[AI]) > (DefaultSaltLength))
									break;
								ABegin++;
							}
							J = 0;
							AEnd = 0;
							AI = SBStrUtils.__Global.StringLength(Value) - 1;
							for (; AI >= AEnd; AI--)
							{
								if ((int) (Value[AI]) > (DefaultSaltLength))
									break;
								J++;
							}
							// Characters in the leading or trailing runs, and any inner character
							// below 32, become a backslash plus two hex digits; all such codes are
							// at most 32, so X2 always yields two digits. An inner space stays as
							// is. A '#' at position 0 and the characters , = + < > \ ; " get a
							// backslash prefix. Example: " a,b " becomes \20a\,b\20.
							EscapedValue = "";
							AEnd = SBStrUtils.__Global.StringLength(Value) - 1;
							for (AI = 0; AI <= AEnd; AI++)
							{
								if ((AI - 0 < ABegin) || (SBStrUtils.__Global.StringLength(Value) - 1 - AI < J) || ((int) (Value[AI]) < (DefaultSaltLength)))
									EscapedValue = EscapedValue + "\\" + ((int) Value[AI]).ToString("X2");
								else if (AI == 0 && Value[AI] == '#')
									EscapedValue = EscapedValue + "\\" + new String(Value[AI], 1);
								else if (Value[AI] == ',' || Value[AI] == '=' || Value[AI] == '+' || Value[AI] == '<' || Value[AI] == '>' || Value[AI] == '\\' || Value[AI] == ';' || Value[AI] == '"')
									EscapedValue = EscapedValue + "\\" + new String(Value[AI], 1);
								else
									EscapedValue = EscapedValue + new String(Value[AI], 1);
							}
						}
						else
						{
							SBASN1Tree.TElASN1SimpleTag Tag;
							Tag = new SBASN1Tree.TElASN1SimpleTag();
							try
							{
								Tag.TagId = RDN.get_Tags(Out[I]);
								Tag.Content = RDN[Out[I]];
								// The first SaveToBuffer call, with an empty buffer, leaves the
								// needed size in ABegin; the buffer is then sized, and the second
								// call writes the tag into it.
								ABegin = 0;
								SBUtils.__Global.SetLength(ref RawValue, 0);
								Tag.SaveToBuffer(ref RawValue, 0, ref ABegin);
								SBUtils.__Global.SetLength(ref RawValue, ABegin);
								Tag.SaveToBuffer(ref RawValue, 0, ref ABegin);
								SBUtils.__Global.SetLength(ref RawValue, ABegin);
								EscapedValue = "#" + SBUtils.__Global.BinaryToString(RawValue);
							}
							finally
							{
								object TempObject = Tag;
								SBUtils.__Global.FreeAndNil(ref TempObject);
								Tag = (SBASN1Tree.TElASN1SimpleTag) (TempObject);
							}
						}
						result = result + S + "=" + EscapedValue;
					}
				}
			}
			finally
			{
				// Scratch arrays and strings are released even when a lookup or encoding throws.
				SBUtils.__Global.ReleaseArray(ref Out);
				SBUtils.__Global.ReleaseArray(ref Priority);
				SBUtils.__Global.ReleaseString(ref S);
				SBUtils.__Global.ReleaseString(ref Value);
				SBUtils.__Global.ReleaseString(ref EscapedValue);
			}
			return result;
		}
		/// <summary>
		/// Returns the shared instance itself, so changes made through it apply to every later
		/// FormatRDN call.
		/// </summary>
		public static TElXMLDescriptorMap RDNDescriptorMap()
		{
			TElXMLDescriptorMap result;
			result = RDNDescriptorMapInt;
			return result;
		}
		/// <summary>
		/// Adds one to the shared G_TickCounter on each call.
		/// </summary>
		public static void TickCounter()
		{
			G_TickCounter = G_TickCounter + 1;
		}
		/// <summary>
		/// Trims and lower-cases Str, then drops an optional "urn:" and after it an optional "oid:"
		/// or "oid." prefix before StrToOID. Example: " URN:OID:1.2.3 " becomes "urn:oid:1.2.3",
		/// then "oid:1.2.3", then "1.2.3".
		/// </summary>
		internal static byte[] URNStrToOID(string Str)
		{
			byte[] result;
			string S = null;
			try
			{
				S = SBStrUtils.__Global.StringToLower(SBStrUtils.__Global.StringTrim(Str));
				if (SBStrUtils.__Global.StringStartsWith(S, "urn:"))
					S = SBStrUtils.__Global.StringRemove(S, 0, 4);
				// Only one such prefix is removed, and only after any "urn:", so "oid:urn:1.2"
				// keeps its "urn:" part.
				if (SBStrUtils.__Global.StringStartsWith(S, "oid:") || SBStrUtils.__Global.StringStartsWith(S, "oid."))
					S = SBStrUtils.__Global.StringRemove(S, 0, 4);
				result = SBStrUtils.__Global.StrToOID(S);
			}
			finally
			{
				SBUtils.__Global.ReleaseString(ref S);
			}
			return result;
		}
		/// <summary>
		/// Only DefaultMaskGenerationFunction (513) has a URI; any other value gives EmptyXMLString
		/// rather than an error, while the reverse mapping below throws 725765 with the URI put
		/// into the message.
		/// </summary>
		internal static string MaskGenerationFunctionToURI(int MGF)
		{
			string result;
			if (MGF == DefaultMaskGenerationFunction)
				result = "http://www.w3.org/2007/05/xmldsig-more#MGF1";
			else
				result = SBXMLDefs.__Global.EmptyXMLString;
			return result;
		}
		internal static int URIToMaskGenerationFunction(string URI)
		{
			int result;
			if (SBStrUtils.__Global.StringEquals(URI, "http://www.w3.org/2007/05/xmldsig-more#MGF1"))
				result = DefaultMaskGenerationFunction;
			else
				throw new SBXMLDefs.EElXMLSecurityError(725765, SXMLUnsupportedMaskGenerationFunction, URI);
			return result;
		}
		/// <summary>
		/// Converts hex text to bytes and removes the first byte, which must be zero. The result is
		/// one byte shorter than the converted data.
		/// </summary>
		internal static byte[] HexToArray(string S)
		{
			byte[] result = null;
			int L;
			L = 0;
			SBUtils.__Global.SetLength(ref result, 0);
			// The first StringToBinary call, with an empty array, leaves the needed length in L;
			// the array is then sized, and the second call fills it.
			SBUtils.__Global.StringToBinary(S, ref result, ref L);
			SBUtils.__Global.SetLength(ref result, L);
			SBUtils.__Global.StringToBinary(S, ref result, ref L);
			SBUtils.__Global.SetLength(ref result, L);
			// Any first byte other than zero is rejected as an invalid XML element with code
			// 725009.
			if ((result[0] == (0)))
				result = SBStrUtils.__Global.SBCopy(result, 1, (((result) != null) ? ((Array) (result)).Length : 0) - 1);
			else
				throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
			return result;
		}
		/// <summary>
		/// Empty or null input gives an empty string. Otherwise "00" is prepended to the
		/// BinaryToString text, matching the zero first byte that HexToArray requires and drops.
		/// </summary>
		internal static string ArrayToHex(byte[] Buf)
		{
			string result;
			if ((((Buf) != null) ? ((Array) (Buf)).Length : 0) > 0)
				result = "00" + SBUtils.__Global.BinaryToString(Buf);
			else
				result = "";
			return result;
		}
	}
}
