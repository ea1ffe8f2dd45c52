/*
 * Supplies XAdES helper logic: a comparer that sorts DOM elements by RelativeIndex, numeric codes
 * for XAdES forms, versions, qualifier and encoding types, and functions that translate between
 * versions, namespace URIs, reference types and display names. Forms are compared by first mapping
 * standard forms onto their extended (E-) counterparts, so both families share one ordered scale.
 * Timestamps are loaded into a list by picking a timestamp class per version, and timestamp tokens
 * are parsed either as bare CMS or, failing that, as a complete TSP reply. TElXMLAdESElement is
 * the base for XAdES elements, holding a name, a version and a namespace derived from them, with a
 * MetaClass for creating instances by type. TElXMLAnyType keeps a deep copy of an arbitrary
 * element, and TElXMLAnyTypeList owns a list of them.
 */
namespace SBXMLAdESIntf
{
    using System;
    using System.Collections;
    using SBUtils;
    using SBStrUtils;
    using SBConstants;
    using SBX509;
    using SBXMLDefs;
    using SBXMLNS;
    using SBXMLC14N;
    using SBXMLEnc;
    using SBXMLSig;
    using SBXMLCustomDSig;
    using SBXMLX509;
    using SBXMLCustomCert;
    using SBXMLOCSP;
    using SBXMLCustomOCSPClient;
    using SBXMLCRLRef;
    using SBXMLRevValues;
    using SBXMLReferences;
    using SBXMLRefs;
    using SBXMLOCSPRefs;
    using SBXMLCustomOCSPRefs;
    using SBXMLCRLRefs;
    using SBXMLStorageInfo;
    using SBXMLCRLClient;
    using SBXMLCustomCRLClient;
    using SBX509Ext;
    using SBTimeSeriesNotary;
    using SBASN1Tree;
    using SBASN1;
    using SBPKCS7;
    using SBPKCS7Utils;
    using SBPublicKeyCert;
    using SBCustomCertStorage;
    using SBX509Utils;
    using SBTSPCommon;
    using SBTSPClient;
    /// <summary>
    /// Orders XML DOM elements by ascending RelativeIndex for IComparer-based sorts.
    /// </summary>
    internal class TXMLElementSortByRelativeIndex : IComparer
    {
        public int Compare(object X, object Y)
        {
            // The sign of the difference sets the order: indexes 3 and 5 give -2, so X sorts
            // first, and equal indexes give 0.
            return (X as SBXMLCore.TElXMLDOMElement).RelativeIndex - (Y as SBXMLCore.TElXMLDOMElement).RelativeIndex;
        }

        public TXMLElementSortByRelativeIndex() : base()
        {
        }
    }

}
namespace SBXMLAdES
{
    using System;
    using System.Collections;
    using SBUtils;
    using SBStrUtils;
    using SBConstants;
    using SBX509;
    using SBXMLDefs;
    using SBXMLNS;
    using SBXMLC14N;
    using SBXMLEnc;
    using SBXMLSig;
    using SBXMLCustomDSig;
    using SBXMLX509;
    using SBXMLCustomCert;
    using SBXMLOCSP;
    using SBXMLCustomOCSPClient;
    using SBXMLCRLRef;
    using SBXMLRevValues;
    using SBXMLReferences;
    using SBXMLRefs;
    using SBXMLOCSPRefs;
    using SBXMLCustomOCSPRefs;
    using SBXMLCRLRefs;
    using SBXMLStorageInfo;
    using SBXMLCRLClient;
    using SBXMLCustomCRLClient;
    using SBX509Ext;
    using SBXMLAdESIntf;
    using SBTimeSeriesNotary;
    using SBASN1Tree;
    using SBASN1;
    using SBPKCS7;
    using SBPKCS7Utils;
    using SBPublicKeyCert;
    using SBCustomCertStorage;
    using SBX509Utils;
    using SBTSPCommon;
    using SBTSPClient;

    /// <summary>
    /// Static holder for the XAdES codes, message texts and conversion helpers used across the
    /// unit.
    /// </summary>
    class __Global
    {
        /// <summary>
        /// Form codes 1 to 8 are the standard forms and 9 to 16 the extended (E-) forms; the
        /// comparison helpers below rely on the extended codes rising from BES up to A.
        /// </summary>
        public const short XAdES = (byte)(1);
        public const short XAdES_BES = (byte)(2);
        public const short XAdES_EPES = (byte)(3);
        public const short XAdES_T = (byte)(4);
        public const short XAdES_C = (byte)(5);
        public const short XAdES_X = (byte)(6);
        public const short XAdES_X_L = (byte)(7);
        public const short XAdES_A = (byte)(8);
        public const short XAdES_E_BES = (byte)(9);
        public const short XAdES_E_EPES = (byte)(10);
        public const short XAdES_E_T = (byte)(11);
        public const short XAdES_E_C = (byte)(12);
        public const short XAdES_E_X = (byte)(13);
        public const short XAdES_E_X_Long = (byte)(14);
        public const short XAdES_E_X_L = (byte)(15);
        public const short XAdES_E_A = (byte)(16);
        /// <summary>
        /// Version codes are a separate enumeration reusing values 1 to 4; several functions test
        /// the literal 3, which equals XAdES_v1_3_2.
        /// </summary>
        public const short XAdES_v1_1_1 = (byte)(1);
        public const short XAdES_v1_2_2 = (byte)(2);
        public const short XAdES_v1_3_2 = (byte)(3);
        public const short XAdES_v1_4_1 = (byte)(4);
        /// <summary>
        /// Qualifier types (xqt), ASN.1 encoding methods (xem) and reference types (xrt) are
        /// further enumerations kept as numeric codes.
        /// </summary>
        public const short xqtNone = (byte)(1);
        public const short xqtOIDAsURN = (byte)(2);
        public const short xqtOIDAsURI = (byte)(3);
        public const short xemDER = (byte)(1);
        public const short xemCER = (byte)(2);
        public const short xemBER = (byte)(3);
        public const short xemPER = (byte)(4);
        public const short xemXER = (byte)(5);
        public const short xrtByName = (byte)(1);
        public const short xrtByKey = (byte)(2);
        /// <summary>
        /// Encoding and commitment-type identifiers all live under the v1.2.2 namespace, whichever
        /// XAdES version is in use.
        /// </summary>
        public const string xmlPKIDataEncodingDER = "http://uri.etsi.org/01903/v1.2.2#DER";
        public const string xmlPKIDataEncodingBER = "http://uri.etsi.org/01903/v1.2.2#BER";
        public const string xmlPKIDataEncodingCER = "http://uri.etsi.org/01903/v1.2.2#CER";
        public const string xmlPKIDataEncodingPER = "http://uri.etsi.org/01903/v1.2.2#PER";
        public const string xmlPKIDataEncodingXER = "http://uri.etsi.org/01903/v1.2.2#XER";
        public const string xmlCTIProofOfOrigin = "http://uri.etsi.org/01903/v1.2.2#ProofOfOrigin";
        public const string xmlCTIProofOfReceipt = "http://uri.etsi.org/01903/v1.2.2#ProofOfReceipt";
        public const string xmlCTIProofOfDelivery = "http://uri.etsi.org/01903/v1.2.2#ProofOfDelivery";
        public const string xmlCTIProofOfSender = "http://uri.etsi.org/01903/v1.2.2#ProofOfSender";
        public const string xmlCTIProofOfApproval = "http://uri.etsi.org/01903/v1.2.2#ProofOfApproval";
        public const string xmlCTIProofOfCreation = "http://uri.etsi.org/01903/v1.2.2#ProofOfCreation";
        /// <summary>
        /// Message texts passed to EElXMLAdESError; the unsupported-version text is raised by
        /// LoadTimestamp below.
        /// </summary>
        public const string SXMLUnsupportedXAdESForm = "XAdES form not supported by this XAdES version.";
        internal const string SXMLInvalidTypeCast = "Invalid type cast";
        internal const string SXMLUnsupportedProperty = "Property not supported in specified XAdES version.";
        internal const string SXMLUnsupportedXAdESVersion = "XAdES version not supported.";
        internal const string SXMLUnsupportedQualifierType = "Qualifier type not supported.";
        internal const string SXMLUnsupportedEncodingMethod = "ASN.1 data encoding method not supported.";
        internal const string SXMLIncludeNoContext = "Include require context.";
        internal const string SXMLIncludeBadContext = "Include has a wrong context.";
        internal const string SXMLNoTSPClientAvailable = "No TSP Client available.";

        /// <summary>
        /// Maps a namespace URI to a version code by exact, case-sensitive string comparison. Any
        /// other URI, null included, falls back to v1.1.1 rather than raising an error, so a caller
        /// cannot tell an unknown namespace from a genuine v1.1.1 one.
        /// </summary>
        public static short GetXAdESVersion(string NamespaceURI)
        {
            short Result;
            if (NamespaceURI == "http://uri.etsi.org/01903/v1.1.1#")
            {
                Result = (byte)SBXMLAdES.__Global.XAdES_v1_1_1;
            }
            else
            {
                if (NamespaceURI == "http://uri.etsi.org/01903/v1.2.2#")
                {
                    Result = (byte)SBXMLAdES.__Global.XAdES_v1_2_2;
                }
                else
                {
                    if (NamespaceURI == "http://uri.etsi.org/01903/v1.3.2#")
                    {
                        Result = (byte)3;
                    }
                    else
                    {
                        if (NamespaceURI == "http://uri.etsi.org/01903/v1.4.1#")
                        {
                            Result = (byte)SBXMLAdES.__Global.XAdES_v1_4_1;
                        }
                        else
                        {
                            Result = (byte)SBXMLAdES.__Global.XAdES_v1_1_1;
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Defaults SupportedV141 to true, so version 4 yields the v1.4.1 namespace.
        /// </summary>
        public static string GetXAdESNamespaceURI(short Version)
        {
            return GetXAdESNamespaceURI(Version, true);
        }

        /// <summary>
        /// With SupportedV141 false, version 4 is downgraded to the v1.3.2 namespace; unknown codes
        /// get the v1.1.1 namespace. TElXMLAdESElement calls this once in its constructor to fix an
        /// element's namespace.
        /// </summary>
        public static string GetXAdESNamespaceURI(short Version, bool SupportedV141)
        {
            string Result;
            switch (Version)
            {
                case (byte)SBXMLAdES.__Global.XAdES_v1_1_1:
                    Result = "http://uri.etsi.org/01903/v1.1.1#";
                    break;
                case (byte)SBXMLAdES.__Global.XAdES_v1_2_2:
                    Result = "http://uri.etsi.org/01903/v1.2.2#";
                    break;
                case (byte)3:
                    Result = "http://uri.etsi.org/01903/v1.3.2#";
                    break;
                case (byte)SBXMLAdES.__Global.XAdES_v1_4_1:
                    if (SupportedV141)
                    {
                        Result = "http://uri.etsi.org/01903/v1.4.1#";
                    }
                    else
                    {
                        Result = "http://uri.etsi.org/01903/v1.3.2#";
                    }
                    break;
                default:
                    Result = "http://uri.etsi.org/01903/v1.1.1#";
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Returns the Type value for the Reference that covers SignedProperties. Versions 1.3.2
        /// and 1.4.1 share one unversioned URI, while 1.1.1 and 1.2.2 each embed their own version;
        /// unknown codes fall back to the 1.1.1 form.
        /// </summary>
        public static string GetXAdESReferenceType(short Version)
        {
            string Result;
            switch (Version)
            {
                case (byte)SBXMLAdES.__Global.XAdES_v1_1_1:
                    Result = "http://uri.etsi.org/01903/v1.1.1#SignedProperties";
                    break;
                case (byte)SBXMLAdES.__Global.XAdES_v1_2_2:
                    Result = "http://uri.etsi.org/01903/v1.2.2#SignedProperties";
                    break;
                case (byte)3:
                    Result = "http://uri.etsi.org/01903#SignedProperties";
                    break;
                case (byte)SBXMLAdES.__Global.XAdES_v1_4_1:
                    Result = "http://uri.etsi.org/01903#SignedProperties";
                    break;
                default:
                    Result = "http://uri.etsi.org/01903/v1.1.1#SignedProperties";
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Display text for a version code; anything outside 1 to 4 gives "Unknown".
        /// </summary>
        public static string XAdESVersionToString(short XAdESVersion)
        {
            string Result;
            if (XAdESVersion == (byte)SBXMLAdES.__Global.XAdES_v1_1_1)
            {
                Result = "1.1.1";
            }
            else
            {
                if (XAdESVersion == (byte)SBXMLAdES.__Global.XAdES_v1_2_2)
                {
                    Result = "1.2.2";
                }
                else
                {
                    if (XAdESVersion == (byte)3)
                    {
                        Result = "1.3.2";
                    }
                    else
                    {
                        if (XAdESVersion == (byte)SBXMLAdES.__Global.XAdES_v1_4_1)
                        {
                            Result = "1.4.1";
                        }
                        else
                        {
                            Result = "Unknown";
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Display name for a form code; codes outside 1 to 16 give "Unknown".
        /// </summary>
        public static string XAdESFormToString(short XAdESForm)
        {
            string Result;
            if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES)
            {
                Result = "XAdES";
            }
            else
            {
                if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_BES)
                {
                    Result = "XAdES-BES";
                }
                else
                {
                    if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_EPES)
                    {
                        Result = "XAdES-EPES";
                    }
                    else
                    {
                        if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_T)
                        {
                            Result = "XAdES-T";
                        }
                        else
                        {
                            if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_C)
                            {
                                Result = "XAdES-C";
                            }
                            else
                            {
                                if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_X)
                                {
                                    Result = "XAdES-X";
                                }
                                else
                                {
                                    if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_X_L)
                                    {
                                        Result = "XAdES-X-L";
                                    }
                                    else
                                    {
                                        if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_A)
                                        {
                                            Result = "XAdES-A";
                                        }
                                        else
                                        {
                                            if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_BES)
                                            {
                                                Result = "XAdES-E-BES";
                                            }
                                            else
                                            {
                                                if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_EPES)
                                                {
                                                    Result = "XAdES-E-EPES";
                                                }
                                                else
                                                {
                                                    if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_T)
                                                    {
                                                        Result = "XAdES-E-T";
                                                    }
                                                    else
                                                    {
                                                        if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_C)
                                                        {
                                                            Result = "XAdES-E-C";
                                                        }
                                                        else
                                                        {
                                                            if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_X)
                                                            {
                                                                Result = "XAdES-E-X";
                                                            }
                                                            else
                                                            {
                                                                if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_X_Long)
                                                                {
                                                                    Result = "XAdES-E-X-Long";
                                                                }
                                                                else
                                                                {
                                                                    if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_X_L)
                                                                    {
                                                                        Result = "XAdES-E-X-L";
                                                                    }
                                                                    else
                                                                    {
                                                                        if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_A)
                                                                        {
                                                                            Result = "XAdES-E-A";
                                                                        }
                                                                        else
                                                                        {
                                                                            Result = "Unknown";
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Both sides are first mapped to extended codes so standard and extended forms compare on
        /// one scale. Example: XAdES_T (4) becomes 11 while XAdES_E_BES stays 9, so T is greater
        /// than E-BES. Plain XAdES maps to 10, so it ranks with EPES.
        /// </summary>
        public static bool XAdESFormGreaterThan(short XAdESForm, short XAdESForm2)
        {
            return XAdESFormToExtendedForm(XAdESForm) > XAdESFormToExtendedForm(XAdESForm2);
        }

        /// <summary>
        /// Tests whether XAdESForm meets the level XAdESForm2. The requirement is mapped to its
        /// extended code, and an E-X-L requirement (15) is lowered to E-X-Long (14), so either X-L
        /// variant counts as met by E-X-Long. Example: (XAdES_E_X_Long, XAdES_X_L): X_L maps to 15,
        /// is lowered to 14, and 14 &gt;= 14 gives true, whereas XAdESFormGreaterThan gives false
        /// for 14 &gt; 15.
        /// </summary>
        public static bool XAdESFormGreaterOrEqual(short XAdESForm, short XAdESForm2)
        {
            XAdESForm2 = (short)XAdESFormToExtendedForm((short)XAdESForm2);
            // Only the second argument is lowered; the first keeps 15 for E-X-L, so E-X-L also
            // satisfies an E-X-Long requirement.
            if (XAdESForm2 == (byte)SBXMLAdES.__Global.XAdES_E_X_L)
            {
                XAdESForm2 = (byte)SBXMLAdES.__Global.XAdES_E_X_Long;
            }
            return XAdESFormToExtendedForm(XAdESForm) >= XAdESForm2;
        }

        /// <summary>
        /// True exactly for the extended codes 9 to 16.
        /// </summary>
        public static bool IsExtendedXAdESForm(short XAdESForm)
        {
            bool Result;
            switch (XAdESForm)
            {
                case (byte)SBXMLAdES.__Global.XAdES_E_BES:
                case (byte)SBXMLAdES.__Global.XAdES_E_EPES:
                case (byte)SBXMLAdES.__Global.XAdES_E_T:
                case (byte)SBXMLAdES.__Global.XAdES_E_C:
                case (byte)SBXMLAdES.__Global.XAdES_E_X:
                case (byte)SBXMLAdES.__Global.XAdES_E_X_Long:
                case (byte)SBXMLAdES.__Global.XAdES_E_X_L:
                case (byte)SBXMLAdES.__Global.XAdES_E_A:
                    Result = true;
                    break;
                default:
                    Result = false;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Maps each standard form to its extended counterpart; plain XAdES maps to E-EPES rather
        /// than E-BES, and X-L maps to E-X-L (15) rather than E-X-Long (14). Extended and unknown
        /// codes pass through unchanged.
        /// </summary>
        public static short XAdESFormToExtendedForm(short XAdESForm)
        {
            short Result;
            if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES)
            {
                Result = (byte)SBXMLAdES.__Global.XAdES_E_EPES;
            }
            else
            {
                if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_BES)
                {
                    Result = (byte)SBXMLAdES.__Global.XAdES_E_BES;
                }
                else
                {
                    if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_EPES)
                    {
                        Result = (byte)SBXMLAdES.__Global.XAdES_E_EPES;
                    }
                    else
                    {
                        if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_T)
                        {
                            Result = (byte)SBXMLAdES.__Global.XAdES_E_T;
                        }
                        else
                        {
                            if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_C)
                            {
                                Result = (byte)SBXMLAdES.__Global.XAdES_E_C;
                            }
                            else
                            {
                                if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_X)
                                {
                                    Result = (byte)SBXMLAdES.__Global.XAdES_E_X;
                                }
                                else
                                {
                                    if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_X_L)
                                    {
                                        Result = (byte)SBXMLAdES.__Global.XAdES_E_X_L;
                                    }
                                    else
                                    {
                                        if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_A)
                                        {
                                            Result = (byte)SBXMLAdES.__Global.XAdES_E_A;
                                        }
                                        else
                                        {
                                            Result = XAdESForm;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Reverse mapping: both E-X-Long and E-X-L collapse to X-L, so E-X-Long to X-L and back
        /// gives E-X-L, not the starting code. No extended code maps to plain XAdES, and standard
        /// or unknown codes pass through unchanged.
        /// </summary>
        public static short XAdESFormToStandardForm(short XAdESForm)
        {
            short Result;
            if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_BES)
            {
                Result = (byte)SBXMLAdES.__Global.XAdES_BES;
            }
            else
            {
                if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_EPES)
                {
                    Result = (byte)SBXMLAdES.__Global.XAdES_EPES;
                }
                else
                {
                    if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_T)
                    {
                        Result = (byte)SBXMLAdES.__Global.XAdES_T;
                    }
                    else
                    {
                        if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_C)
                        {
                            Result = (byte)SBXMLAdES.__Global.XAdES_C;
                        }
                        else
                        {
                            if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_X)
                            {
                                Result = (byte)SBXMLAdES.__Global.XAdES_X;
                            }
                            else
                            {
                                if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_X_Long)
                                {
                                    Result = (byte)SBXMLAdES.__Global.XAdES_X_L;
                                }
                                else
                                {
                                    if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_X_L)
                                    {
                                        Result = (byte)SBXMLAdES.__Global.XAdES_X_L;
                                    }
                                    else
                                    {
                                        if (XAdESForm == (byte)SBXMLAdES.__Global.XAdES_E_A)
                                        {
                                            Result = (byte)SBXMLAdES.__Global.XAdES_A;
                                        }
                                        else
                                        {
                                            Result = XAdESForm;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Loads one timestamp element into TimestampList, choosing the timestamp class from the
        /// XAdES version. An item is added only after its LoadFromXML succeeds; on any failure the
        /// new object is freed and the exception rethrown, so no partly loaded timestamp is added.
        /// </summary>
        internal static void LoadTimestamp(TElXMLCustomTimestampList TimestampList, SBXMLCore.TElXMLDOMElement Element, short Version, string Name)
        {
            short VersionValue = Version;
            if (VersionValue == SBXMLAdES.__Global.XAdES_v1_1_1)
            {
                TElXMLTimestamp Timestamp = new TElXMLTimestamp(Version, Name);
                try
                {
                    Timestamp.LoadFromXML(Element);
                    TimestampList.Add(Timestamp);
                }
                catch (Exception)
                {
                    object TempObj = Timestamp;
                    SBUtils.__Global.FreeAndNil(ref TempObj);
                    Timestamp = (TElXMLTimestamp)(TempObj);
                    throw;
                }
            }
            else
            {
                if (VersionValue == SBXMLAdES.__Global.XAdES_v1_2_2)
                {
                    TElXMLTimestamp_v1_2_2 Timestamp = new TElXMLTimestamp_v1_2_2(Version, Name);
                    try
                    {
                        Timestamp.LoadFromXML(Element);
                        TimestampList.Add(Timestamp);
                    }
                    catch (Exception)
                    {
                        object TempObj = Timestamp;
                        SBUtils.__Global.FreeAndNil(ref TempObj);
                        Timestamp = (TElXMLTimestamp_v1_2_2)(TempObj);
                        throw;
                    }
                }
                else
                {
                    // Versions 1.3.2 and 1.4.1 share the generic timestamp class.
                    if ((SBXMLAdES.__Global.XAdES_v1_3_2 == VersionValue) || (SBXMLAdES.__Global.XAdES_v1_4_1 == VersionValue))
                    {
                        TElXMLGenericTimestamp Timestamp;
                        // The third constructor argument is true only when the element is one of
                        // the three v1.4.1-only timestamp names and also sits in the v1.4.1
                        // namespace; a same-named element in the v1.3.2 namespace gets false.
                        if ((Name == "ArchiveTimeStamp" || Name == "SigAndRefsTimeStampV2" || Name == "RefsOnlyTimeStampV2")
                            && Element.NamespaceURI == "http://uri.etsi.org/01903/v1.4.1#")
                        {
                            Timestamp = new TElXMLGenericTimestamp(Version, Name, true);
                        }
                        else
                        {
                            Timestamp = new TElXMLGenericTimestamp(Version, Name, false);
                        }
                        try
                        {
                            Timestamp.LoadFromXML(Element);
                            TimestampList.Add(Timestamp);
                        }
                        catch (Exception)
                        {
                            object TempObj = Timestamp;
                            SBUtils.__Global.FreeAndNil(ref TempObj);
                            Timestamp = (TElXMLGenericTimestamp)(TempObj);
                            throw;
                        }
                    }
                    else
                    {
                        // Any version code other than the four known ones raises error 726274.
                        throw new EElXMLAdESError(726274, SXMLUnsupportedXAdESVersion);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the MessageImprint of a parsed timestamp, returns the hash algorithm code for its
        /// OID and stores the digest bytes in DigestData. It returns 0 and leaves DigestData
        /// unchanged when the buffer does not parse, when the structure is not a single SEQUENCE
        /// holding an AlgorithmIdentifier SEQUENCE then an OCTET STRING, or when the algorithm
        /// identifier cannot be processed.
        /// </summary>
        internal static int ParseTimestampMessageImprint(TElClientTSPInfo Info, ref byte[] DigestData)
        {
            byte[] OID = null;
            byte[] Params = null;
            int Result = 0;
            TElASN1ConstrainedTag MsgImprint = TElASN1ConstrainedTag.CreateInstance();
            byte[] TempArray = default(byte[]);
            try
            {
                TempArray = Info.MessageImprint;
                if (MsgImprint.LoadFromBuffer(TempArray))
                {
                    // Validate MessageImprint
                    bool IsSequence;
                    // Anything other than exactly one top-level element is rejected.
                    if (MsgImprint.Count == 1)
                    {
                        IsSequence = MsgImprint.GetField(0).CheckType((int)(SBASN1.__Global.SB_ASN1_SEQ), true);
                    }
                    else
                    {
                        IsSequence = false;
                    }
                    if (IsSequence)
                    {
                        TElASN1ConstrainedTag MsgImprintTag = (TElASN1ConstrainedTag)MsgImprint.GetField(0);
                        bool HasAlgorithm;
                        // The SEQUENCE must contain exactly two fields, algorithm first and digest
                        // second; each check runs only if the previous one passed.
                        if (MsgImprintTag.Count == 2)
                        {
                            HasAlgorithm = MsgImprintTag.GetField(0).CheckType((int)(SBASN1.__Global.SB_ASN1_SEQ), true);
                        }
                        else
                        {
                            HasAlgorithm = false;
                        }
                        bool HasDigest;
                        if (HasAlgorithm)
                        {
                            HasDigest = MsgImprintTag.GetField(1).CheckType((int)(SBASN1.__Global.SB_ASN1_OCTETSTR), false);
                        }
                        else
                        {
                            HasDigest = false;
                        }
                        if (HasDigest)
                        {
                            // Extract info
                            int Res = SBPKCS7Utils.__Global.ProcessAlgorithmIdentifier(MsgImprintTag.GetField(0), ref OID, ref Params, false);
                            if (Res == 0)
                            {
                                // DigestData is assigned only on this path, together with a result
                                // from GetHashAlgorithmByOID.
                                Result = SBConstants.__Global.GetHashAlgorithmByOID(OID);
                                DigestData = ((TElASN1SimpleTag)MsgImprintTag.GetField(1)).Content;
                            }
                        }
                    }
                }
            }
            finally
            {
                // The ASN.1 tree and the temporary arrays are released on every exit, including
                // exceptions thrown while parsing.
                object TempObj = MsgImprint;
                SBUtils.__Global.FreeAndNil(ref TempObj);
                MsgImprint = (TElASN1ConstrainedTag)(TempObj);
                SBUtils.__Global.ReleaseArray(ref OID);
                SBUtils.__Global.ReleaseArray(ref Params);
                SBUtils.__Global.ReleaseArray(ref TempArray);
            }
            return Result;
        }

        /// <summary>
        /// Parses timestamp data into a TElClientTSPInfo. The data is first tried as a bare CMS
        /// timestamp token; if that fails it is treated as a complete TSP response, whose token is
        /// extracted and parsed. When both attempts fail the info object is passed to FreeAndNil
        /// and that reference is returned, so callers must check the result before use.
        /// </summary>
        internal static TElClientTSPInfo ParseTimestampInfo(byte[] Data)
        {
            TElClientTSPInfo Result = new TElClientTSPInfo();
            int Res = Result.ParseCMS(Data);
            if (Res != 0)
            {
                // Try non-conformant server
                byte[] OutData = SBUtils.__Global.EmptyArray();
                // Starts at 2 so that if ProcessReply throws and the exception is swallowed, the
                // status test below still fails.
                int SrvResult = 2;
                int Failure = 0;
                TElFileTSPClientExt TSP = new TElFileTSPClientExt(null);
                try
                {
                    Res = TSP.ProcessReply(Data, out SrvResult, out Failure, out OutData);
                }
                catch (Exception E)
                {
                    // Exceptions are swallowed unless DefaultExceptionHandler returns true; Res
                    // then keeps the nonzero value from the first parse.
                    if (SBUtils.__Global.DefaultExceptionHandler(E))
                    {
                        throw;
                    }
                }
                {
                    // The TSP client is needed only for the extraction and is freed on both the
                    // normal and the swallowed-exception path.
                    object TempObj = TSP;
                    SBUtils.__Global.FreeAndNil(ref TempObj);
                    TSP = (TElFileTSPClientExt)(TempObj);
                }
                // Statuses 0 and 1 are the TSP granted and granted-with-modifications statuses;
                // the second parse runs only when ProcessReply also returned 0.
                if (Res == 0 && (SrvResult == 0 || SrvResult == 1))
                {
                    Res = Result.ParseCMS(OutData);
                }
                SBUtils.__Global.ReleaseArray(ref OutData);
                // Example: a rejection reply with status 2 can decode, but the status test fails
                // here, so Result is freed.
                if (Res != 0 || !(SrvResult == 0 || SrvResult == 1))
                {
                    object TempObj = Result;
                    SBUtils.__Global.FreeAndNil(ref TempObj);
                    Result = (TElClientTSPInfo)(TempObj);
                }
            }
            return Result;
        }
    }

    /// <summary>
    /// Empty subclass exposing the same static members under another type name.
    /// </summary>
    class Unit : __Global
    {
    }

    /// <summary>
    /// Base for XAdES DOM elements, storing the element name, the version code and the namespace
    /// URI derived from them. FNamespaceURI is computed once in the constructor, so later changes
    /// to FVersion do not update it.
    /// </summary>
    internal abstract class TElXMLAdESElement : SBXMLCore.TElXMLCustomElement
    {
        protected internal string FName;
        protected internal string FNamespaceURI;
        protected internal short FVersion;

        /// <summary>
        /// The one- and two-argument constructors pass SupportedV141 false, so an element built
        /// through them with version 4 uses the v1.3.2 namespace.
        /// </summary>
        public TElXMLAdESElement(short AVersion) : this(AVersion, "", false)
        {
        }

        public TElXMLAdESElement(short AVersion, string AName) : this (AVersion, AName, false)
        {
        }

        public TElXMLAdESElement(short AVersion, string AName, bool SupportedV141) : base()
        {
            FVersion = AVersion;
            FName = AName;
            FNamespaceURI = SBXMLAdES.__Global.GetXAdESNamespaceURI(FVersion, SupportedV141);
        }

        public override void Destroy()
        {
            SBUtils.__Global.ReleaseString(ref FName);
            SBUtils.__Global.ReleaseString(ref FNamespaceURI);
            base.Destroy();
        }

        /// <summary>
        /// Copies only the name; version and namespace stay as constructed, so a copy built with a
        /// different version writes under its own namespace.
        /// </summary>
        public virtual void Assign(TElXMLAdESElement Source)
        {
            FName = Source.FName;
        }

        public short XAdESVersion
        {
            get
            {
                return FVersion;
            }
        }

        /// <summary>
        /// Subclasses override this with their own MetaClass so code holding a base reference can
        /// create an instance of the same concrete type.
        /// </summary>
        public virtual MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        public abstract bool IsEmpty();

        public class MetaClass
        {
            internal static readonly MetaClass fInstance;

            public MetaClass()
            {
            }

            public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public virtual Type ActualType
            {
                get
                {
                    return typeof(TElXMLAdESElement);
                }
            }

            static MetaClass()
            {
                fInstance = new MetaClass();
            }

            /// <summary>
            /// The base cannot be instantiated; these non-virtual overloads always throw, and only
            /// the three-argument overload can be overridden by subclasses.
            /// </summary>
            public object @new(short AVersion)
            {
                throw new Exception("abstract method");
            }

            public object @new(short AVersion, string AName)
            {
                throw new Exception("abstract method");
            }

            public virtual object @new(short AVersion, string AName, bool SupportedV141)
            {
                throw new Exception("abstract method");
            }
        }
    }

    /// <summary>
    /// XAdES element whose content is arbitrary XML, kept as a deep clone so it does not depend on
    /// the DOM it was loaded from.
    /// </summary>
    internal class TElXMLAnyType : TElXMLAdESElement
    {
        protected SBXMLCore.TElXMLDOMNode FValue;

        /// <summary>
        /// Frees the current node and takes ownership of the given one without cloning it; Clear,
        /// Assign and Destroy later free that node.
        /// </summary>
        protected void SetValue(SBXMLCore.TElXMLDOMNode Value)
        {
            object TempObj = FValue;
            SBUtils.__Global.FreeAndNil(ref TempObj);
            FValue = (SBXMLCore.TElXMLDOMNode)(TempObj);
            FValue = Value;
        }

        public TElXMLAnyType(short AVersion) : base(AVersion)
        {
        }

        public TElXMLAnyType(short AVersion, string AName) : base(AVersion, AName)
        {
        }

        public TElXMLAnyType(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
        {
        }

        public override void Destroy()
        {
            object TempObj = FValue;
            SBUtils.__Global.FreeAndNil(ref TempObj);
            FValue = (SBXMLCore.TElXMLDOMNode)(TempObj);
            base.Destroy();
        }

        /// <summary>
        /// Source must be a TElXMLAnyType, else error 726275. The name comes through the base
        /// Assign, the old node is freed and the source node is deep-cloned, so the two objects
        /// never share a node.
        /// </summary>
        public override void Assign(TElXMLAdESElement Source)
        {
            if (!(Source is TElXMLAnyType))
            {
                throw new EElXMLAdESError(726275, __Global.SXMLInvalidTypeCast);
            }
            base.Assign(Source);
            object TempObj = FValue;
            SBUtils.__Global.FreeAndNil(ref TempObj);
            FValue = (SBXMLCore.TElXMLDOMNode)(TempObj);
            FValue = ((TElXMLAnyType)(Source)).FValue.CloneNode(true);
        }

        /// <summary>
        /// After the base class clears its state the owned node is freed, and IsEmpty then reports
        /// true.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            object TempObj = FValue;
            SBUtils.__Global.FreeAndNil(ref TempObj);
            FValue = (SBXMLCore.TElXMLDOMNode)(TempObj);
        }

        public override bool IsEmpty()
        {
            return !(FValue != null);
        }

        /// <summary>
        /// Clear runs first, so a failed load leaves the object empty rather than holding the
        /// previous content. The local name is compared case-insensitively with FName while the
        /// namespace must match exactly: with FName "Foo", local name "foo" is accepted. Errors
        /// 725003 and 725009 cover a null and a mismatched element.
        /// </summary>
        public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
        {
            Clear();
            if (Element == null)
            {
                throw new EElXMLAdESError(725003, "No XML element available.");
            }
            if (!((Element is SBXMLCore.TElXMLDOMElement) && SBStrUtils.__Global.LowerCase(Element.LocalName) == SBStrUtils.__Global.LowerCase(FName) && Element.NamespaceURI == FNamespaceURI))
            {
                throw new EElXMLAdESError(725009, "Invalid XML element.");
            }
            // FXMLElement keeps the original element, while FValue holds an independent deep
            // clone.
            FXMLElement = Element;
            FValue = Element.CloneNode(true);
        }

        /// <summary>
        /// Builds the output in Document, and a null document gives error 725002; the result is
        /// also stored in FXMLElement.
        /// </summary>
        public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
        {
            if (Document == null)
            {
                throw new EElXMLAdESError(725002, "No XML document available.");
            }
            SBXMLCore.TElXMLDOMElement Result;
            // With a name, a fresh element named FName in this object's namespace receives clones
            // of FValue's child nodes, and the stored element's own attributes are not carried
            // over. Example: a stored element with attribute a and child x saves as a new FName
            // element holding only a clone of x.
            if (FName != null && FName.Length > 0)
            {
                // Have a wrapper
                SBXMLCore.TElXMLDOMElement Wrapper = Document.CreateElementNS(FNamespaceURI, FName);
                if (FValue != null)
                {
                    SBXMLCore.TElXMLDOMNode Curr = FValue.FirstChild;
                    while (Curr != null)
                    {
                        Wrapper.AppendChild(Curr.CloneNode(true, Document));
                        Curr = Curr.NextSibling;
                    }
                }
                Result = Wrapper;
            }
            else
            {
                // Without a name, the whole stored node is cloned into Document; the as-cast gives
                // null if that node is not an element, and no stored value also gives null.
                if (FValue != null)
                {
                    Result = FValue.CloneNode(true, Document) as SBXMLCore.TElXMLDOMElement;
                }
                else
                {
                    Result = null;
                }
            }
            FXMLElement = Result;
            return Result;
        }

        public SBXMLCore.TElXMLDOMNode Value
        {
            get
            {
                return FValue;
            }
            set
            {
                SetValue(value);
            }
        }

        public override TElXMLAdESElement.MetaClass GetMetaClass()
        {
            return SBXMLAdES.TElXMLAnyType.MetaClass.Instance;
        }

        new public class MetaClass : TElXMLAdESElement.MetaClass
        {
            internal static readonly MetaClass fInstance;

            public MetaClass()
            {
            }

            public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public override Type ActualType
            {
                get
                {
                    return typeof(TElXMLAnyType);
                }
            }

            static MetaClass()
            {
                fInstance = new MetaClass();
            }

            public override object @new(short AVersion, string AName, bool SupportedV141)
            {
                return new TElXMLAnyType(AVersion, AName, SupportedV141);
            }

            /// <summary>
            /// This one-argument overload hides the base one rather than overriding it, so it is
            /// reached only through a TElXMLAnyType.MetaClass reference.
            /// </summary>
            public object @new(short AVersion)
            {
                return new TElXMLAnyType(AVersion);
            }
        }
    }

    /// <summary>
    /// Owning list of TElXMLAnyType items: Delete, Clear and Destroy free the items, so objects
    /// passed to Add or Insert belong to the list afterwards.
    /// </summary>
    internal class TElXMLAnyTypeList : SBUtils.TSBDisposableBase
    {
        protected ArrayList FItems;

        protected int GetCount()
        {
            return FItems.Count;
        }

        /// <summary>
        /// Valid indexes run from 0 to Count - 1; anything else raises error 724995 with the index.
        /// </summary>
        protected TElXMLAnyType GetItem(int Index)
        {
            TElXMLAnyType Result;
            if (Index >= 0 && Index < Count)
            {
                Result = FItems[Index] as TElXMLAnyType;
            }
            else
            {
                throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
            }
            return Result;
        }

        public TElXMLAnyTypeList() : base()
        {
            FItems = new ArrayList();
        }

        /// <summary>
        /// Clear runs first so the items are freed before the ArrayList itself.
        /// </summary>
        public override void Destroy()
        {
            Clear();
            object TempObj = FItems;
            SBUtils.__Global.FreeAndNil(ref TempObj);
            FItems = (ArrayList)(TempObj);
            base.Destroy();
        }

        /// <summary>
        /// Replaces the contents with deep copies of Source's items. Each copy is built with
        /// AVersion rather than the source item's version, through the one-argument constructor, so
        /// for version 4 the copies take the v1.3.2 namespace.
        /// </summary>
        public void Assign(TElXMLAnyTypeList Source, short AVersion)
        {
            Clear();
            // Loop pattern: Last becomes Count, then i runs from 0 until it equals Count; the body
            // is skipped entirely for an empty source.
            int Last = Source.FItems.Count - 1;
            int i = 0;
            if (i <= Last)
            {
                Last++;
                do
                {
                    TElXMLAnyType Item = new TElXMLAnyType(AVersion);
                    Item.Assign(((TElXMLAnyType)(Source.FItems[i])));
                    FItems.Add((object)(Item));
                    i++;
                } while (!(i == Last));
            }
        }

        /// <summary>
        /// A null item is not stored and -1 is returned; otherwise the new item's index is
        /// returned.
        /// </summary>
        public int Add(TElXMLAnyType AItem)
        {
            if (AItem != null)
            {
                return FItems.Add((object)(AItem));
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// There is no null check here; an index below 0 or above Count makes ArrayList.Insert
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public void Insert(int Index, TElXMLAnyType AItem)
        {
            FItems.Insert(Index, (object)(AItem));
        }

        /// <summary>
        /// Frees the item before removing its slot, so any reference to it held elsewhere must not
        /// be used afterwards.
        /// </summary>
        public void Delete(int Index)
        {
            if (Index >= 0 && Index < Count)
            {
                (FItems[Index] as TElXMLAnyType).Free();
                FItems.RemoveAt(Index);
            }
            else
            {
                throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
            }
        }

        /// <summary>
        /// Frees each item and nulls its slot before emptying the list.
        /// </summary>
        public void Clear()
        {
            int Last = FItems.Count - 1;
            int i = 0;
            if (i <= Last)
            {
                Last++;
                do
                {
                    (FItems[i] as TElXMLAnyType).Free();
                    FItems[i] = null;
                    i++;
                } while (!(i == Last));
            }
            FItems.Clear();
        }

        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        public TElXMLAnyType this[int Index]
        {
            get
            {
                return GetItem(Index);
            }
        }
    }

}
