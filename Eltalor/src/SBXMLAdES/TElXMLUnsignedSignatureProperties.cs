/*
 * Holds the unsigned signature properties of an XAdES signature in memory and moves them to and
 * from XML. LoadFromXML clears the object. It reads the single-instance children through lazy
 * getters and the repeatable timestamps and counter-signatures in one scan of the children. It
 * then works out XAdESForm from which groups hold content. SaveToXML writes the same groups in a
 * fixed order and stops at the group that matches XAdESForm, and IsEmpty applies the same form
 * ladder to decide whether anything is worth writing. FVersion decides which list classes exist
 * and which getters, setters and XML elements are allowed.
 */
using System;

namespace SBXMLAdES
{
    /// <summary>
    /// Keeps one child object for each unsigned property group. The timestamp lists and the
    /// counter-signature list are built in the constructor, and the reference and value containers
    /// only when their getter is first read. Destroy frees all of them, and Clear frees or empties
    /// them depending on how they were created.
    /// </summary>
    internal class TElXMLUnsignedSignatureProperties : TElXMLAdESElement
    {
        /// <summary>
        /// Version codes compared with FVersion. Each getter, LoadFromXML and SaveToXML gate
        /// elements on these values, and the constructor picks the timestamp list classes by them.
        /// </summary>
        private const Int16 XAdESVersion1 = 1;
        private const Int16 XAdESVersion122 = 2;
        private const Int16 XAdESVersion132 = 3;
        private const Int16 XAdESVersion141 = 4;

        /// <summary>
        /// Form codes. IsEmpty, SaveToXML and SetXAdESForm compare against these names one by one
        /// and never by numeric range, so a new form needs each of those comparisons extended.
        /// </summary>
        private const Int16 XAdESFormBasic = 1;
        private const Int16 XAdESFormBES = 2;
        private const Int16 XAdESFormEPES = 3;
        private const Int16 XAdESFormT = 4;
        private const Int16 XAdESFormC = 5;
        private const Int16 XAdESFormX = 6;
        private const Int16 XAdESFormXL = 7;
        private const Int16 XAdESFormA = 8;
        /// <summary>
        /// Values that IsExtendedXAdESForm reports as extended are refused by SetXAdESForm when
        /// FVersion is 1 or 1.2.2.
        /// </summary>
        private const Int16 XAdESFormExtendedBES = 9;
        private const Int16 XAdESFormExtendedEPES = 10;
        private const Int16 XAdESFormExtendedT = 11;
        private const Int16 XAdESFormExtendedC = 12;
        private const Int16 XAdESFormExtendedX = 13;
        private const Int16 XAdESFormExtendedXLong = 14;
        private const Int16 XAdESFormExtendedXL = 15;
        private const Int16 XAdESFormExtendedA = 16;

        /// <summary>
        /// Fixed namespace for the V2 certificate refs, the V2 X timestamps, the second archive
        /// list and TimeStampValidationData. Children are matched against it rather than against
        /// FNamespaceURI, so these elements load even when this object itself uses another
        /// namespace.
        /// </summary>
        private const string XAdESNamespace141 = "http://uri.etsi.org/01903/v1.4.1#";

        /// <summary>
        /// In the LoadFromXML child scan, only child nodes whose NodeType equals this value are
        /// examined. Any other node type is passed over.
        /// </summary>
        private const Int16 XmlNodeElement = 1;

        /// <summary>
        /// Error codes handed to EElXMLAdESError together with one of the message strings below.
        /// Gates that exclude only version 1 use the InV1 code and gates that exclude both 1 and
        /// 1.2.2 use the general code, yet both carry the same message text.
        /// </summary>
        private const int ErrorNoXMLDocument = 725002;
        private const int ErrorNoXMLElement = 725003;
        private const int ErrorInvalidXAdESElement = 725009;
        private const int ErrorPropertyNotSupportedInV1 = 726278;
        private const int ErrorPropertyNotSupported = 726279;
        private const int ErrorUnsupportedXAdESForm = 726280;

        private const string SPropertyNotSupported = "Property not supported in specified XAdES version.";
        private const string SUnsupportedXAdESForm = "XAdES form not supported by this XAdES version.";
        /// <summary>
        /// SaveToXML uses these texts for a null Document, and LoadFromXML for a null Element or
        /// for one whose name or namespace does not match.
        /// </summary>
        private const string SErrorNoXMLElement = "No XML element available.";
        private const string SErrorInvalidXAdESElement = "Invalid XML element.";
        private const string SErrorNoXMLDocument = "No XML document available.";

        /// <summary>
        /// The signature Id. LoadFromXML fills it from the Id attribute only for versions other
        /// than 1 and 1.2.2, and SaveToXML writes it back only when it is non-empty.
        /// </summary>
        protected string FID;

        /// <summary>
        /// The current form. It is assigned only inside SetXAdESForm, so the version rules there
        /// apply to every change made by the constructor, Clear, LoadFromXML and callers. IsEmpty
        /// and SaveToXML read it to decide which groups count.
        /// </summary>
        protected Int16 FXAdESForm;

        /// <summary>
        /// Created in the constructor and released only by Destroy, so the other methods use it
        /// without a null check.
        /// </summary>
        protected TElXMLCounterSignatureList FCounterSignatures;

        /// <summary>
        /// The concrete list class depends on FVersion. The field is null when the version is none
        /// of the four known codes.
        /// </summary>
        protected TElXMLCustomTimestampList FSignatureTimestamps;

        /// <summary>
        /// Created lazily by GetCompleteCertificateRefs. It is null until first read, after Clear,
        /// or when the setter assigns null, so every direct read of the field checks for null.
        /// </summary>
        protected TElXMLCompleteCertificateRefs FCompleteCertificateRefs;

        /// <summary>
        /// The V2 certificate id list. It is created with the 1.4.1 version code and loaded from
        /// the 1.4.1 namespace. IsEmpty tests it with Count, while SaveToXML and LoadFromXML use
        /// its IsEmpty.
        /// </summary>
        protected TElXMLCertIDListV2 FCompleteCertificateRefsV2;

        protected TElXMLCompleteRevocationRefs FCompleteRevocationRefs;

        /// <summary>
        /// Uses the same class as FCompleteCertificateRefs but is built with the element name
        /// AttributeCertificateRefs. Reading it through the property throws in version 1.
        /// </summary>
        protected TElXMLCompleteCertificateRefs FAttributeCertificateRefs;

        protected TElXMLCertIDListV2 FAttributeCertificateRefsV2;

        protected TElXMLCompleteRevocationRefs FAttributeRevocationRefs;

        protected TElXMLCustomTimestampList FRefsOnlyTimestamps;

        /// <summary>
        /// The base RefsOnly list loads with FVersion and the V2 list with the 1.4.1 version code.
        /// The V2 list exists only for 1.3.2 and 1.4.1.
        /// </summary>
        protected TElXMLCustomTimestampList FRefsOnlyTimestampsV2;

        /// <summary>
        /// LoadFromXML fills the base and V2 SigAndRefs lists from differently named children.
        /// SaveToXML writes all four X timestamp lists for base and extended forms alike.
        /// </summary>
        protected TElXMLCustomTimestampList FSigAndRefsTimestamps;

        protected TElXMLCustomTimestampList FSigAndRefsTimestampsV2;

        protected TElXMLCertificateValues FCertificateValues;

        protected TElXMLRevocationValues FRevocationValues;

        /// <summary>
        /// Reading it through the property throws for versions 1 and 1.2.2, and SaveToXML also
        /// skips it on those versions.
        /// </summary>
        protected TElXMLCertificateValues FAttrAuthoritiesCertValues;

        protected TElXMLRevocationValues FAttributeRevocationValues;

        protected TElXMLCustomTimestampList FArchiveTimestamps;

        /// <summary>
        /// The second archive list. It is filled only from ArchiveTimeStamp children in the 1.4.1
        /// namespace and is null for versions 1 and 1.2.2.
        /// </summary>
        protected TElXMLCustomTimestampList FArchiveTimestampsV141;

        /// <summary>
        /// Filled only from TimeStampValidationData children in the 1.4.1 namespace. It is null for
        /// versions 1 and 1.2.2.
        /// </summary>
        protected TElXMLTimeStampValidationDataList FTimeStampValidationDataList;

        /// <summary>
        /// Created on first access. Version 1 and 1.2.2 throw instead, so reading this property on
        /// those versions is an error rather than returning null.
        /// </summary>
        protected TElXMLCertificateValues GetAttrAuthoritiesCertValues()
        {

            unchecked
            {
                // The version test comes before creation, so on a refused version the field stays
                // null and nothing is allocated.
                if ((FVersion == XAdESVersion1) || (FVersion == XAdESVersion122))
                    throw new SBXMLDefs.EElXMLAdESError(ErrorPropertyNotSupported, SPropertyNotSupported);
                // Created once with the element name AttrAuthoritiesCertValues. Later reads return
                // the same instance until Clear or Destroy frees it.
                if (FAttrAuthoritiesCertValues == null)
                    FAttrAuthoritiesCertValues = new TElXMLCertificateValues(FVersion, "AttrAuthoritiesCertValues");
                return FAttrAuthoritiesCertValues;
            }

        }

        /// <summary>
        /// Available from 1.2.2 on; only version 1 throws.
        /// </summary>
        protected TElXMLCompleteCertificateRefs GetAttributeCertificateRefs()
        {

            unchecked
            {
                // Uses the version-1 error code, unlike the getters that also refuse 1.2.2.
                if (FVersion == XAdESVersion1)
                    throw new SBXMLDefs.EElXMLAdESError(ErrorPropertyNotSupportedInV1, SPropertyNotSupported);
                // Passing the name keeps this container apart from FCompleteCertificateRefs, which
                // is built from the same class with only the version.
                if (FAttributeCertificateRefs == null)
                    FAttributeCertificateRefs = new TElXMLCompleteCertificateRefs(FVersion, "AttributeCertificateRefs");
                return FAttributeCertificateRefs;
            }

        }

        /// <summary>
        /// Always created with the 1.4.1 version number regardless of FVersion, because the V2
        /// element belongs to the 1.4.1 namespace.
        /// </summary>
        protected TElXMLCertIDListV2 GetAttributeCertificateRefsV2()
        {

            unchecked
            {
                if ((FVersion == XAdESVersion1) || (FVersion == XAdESVersion122))
                    throw new SBXMLDefs.EElXMLAdESError(ErrorPropertyNotSupported, SPropertyNotSupported);
                if (FAttributeCertificateRefsV2 == null)
                    FAttributeCertificateRefsV2 = new TElXMLCertIDListV2(XAdESVersion141, "AttributeCertificateRefsV2", true);
                return FAttributeCertificateRefsV2;
            }

        }

        /// <summary>
        /// Lazy getter for the attribute revocation refs. Like GetAttributeCertificateRefs it
        /// refuses only version 1, so version 1.2.2 can read and load this element.
        /// </summary>
        protected TElXMLCompleteRevocationRefs GetAttributeRevocationRefs()
        {

            unchecked
            {
                if (FVersion == XAdESVersion1)
                    throw new SBXMLDefs.EElXMLAdESError(ErrorPropertyNotSupportedInV1, SPropertyNotSupported);
                if (FAttributeRevocationRefs == null)
                    FAttributeRevocationRefs = new TElXMLCompleteRevocationRefs(FVersion, "AttributeRevocationRefs");
                return FAttributeRevocationRefs;
            }

        }

        /// <summary>
        /// Lazy getter for the attribute revocation values. Versions 1 and 1.2.2 throw before
        /// anything is created, which matches the guard around this element in LoadFromXML and
        /// SaveToXML.
        /// </summary>
        protected TElXMLRevocationValues GetAttributeRevocationValues()
        {

            unchecked
            {
                if ((FVersion == XAdESVersion1) || (FVersion == XAdESVersion122))
                    throw new SBXMLDefs.EElXMLAdESError(ErrorPropertyNotSupported, SPropertyNotSupported);
                if (FAttributeRevocationValues == null)
                    FAttributeRevocationValues = new TElXMLRevocationValues(FVersion, "AttributeRevocationValues");
                return FAttributeRevocationValues;
            }

        }

        /// <summary>
        /// Lazy getter with no version check, because certificate values are read and written for
        /// every version. The container is built from FVersion alone.
        /// </summary>
        protected TElXMLCertificateValues GetCertificateValues()
        {

            unchecked
            {
                if (FCertificateValues == null)
                {
                    FCertificateValues = new TElXMLCertificateValues(FVersion);
                }

                return FCertificateValues;
            }

        }

        /// <summary>
        /// Lazy getter with no version check. LoadFromXML fills the container through this getter,
        /// and the property setter can replace it.
        /// </summary>
        protected TElXMLCompleteCertificateRefs GetCompleteCertificateRefs()
        {

            unchecked
            {
                if (FCompleteCertificateRefs == null)
                {
                    FCompleteCertificateRefs = new TElXMLCompleteCertificateRefs(FVersion);
                }

                return FCompleteCertificateRefs;
            }

        }

        /// <summary>
        /// Lazy getter for the V2 complete certificate refs. It throws for 1 and 1.2.2 and
        /// otherwise creates the list with the 1.4.1 version code, whatever FVersion is.
        /// </summary>
        protected TElXMLCertIDListV2 GetCompleteCertificateRefsV2()
        {

            unchecked
            {
                if ((FVersion == XAdESVersion1) || (FVersion == XAdESVersion122))
                    throw new SBXMLDefs.EElXMLAdESError(ErrorPropertyNotSupported, SPropertyNotSupported);
                if (FCompleteCertificateRefsV2 == null)
                    FCompleteCertificateRefsV2 = new TElXMLCertIDListV2(XAdESVersion141, "CompleteCertificateRefsV2", true);
                return FCompleteCertificateRefsV2;
            }

        }

        /// <summary>
        /// Lazy getter with no version check, so complete revocation refs are available for every
        /// version.
        /// </summary>
        protected TElXMLCompleteRevocationRefs GetCompleteRevocationRefs()
        {

            unchecked
            {
                if (FCompleteRevocationRefs == null)
                    FCompleteRevocationRefs = new TElXMLCompleteRevocationRefs(FVersion);
                return FCompleteRevocationRefs;
            }

        }

        /// <summary>
        /// Lazy getter with no version check. Just reading RevocationValues leaves a container in
        /// the field, so IsEmpty, the form detection and SaveToXML then ask its own IsEmpty instead
        /// of finding null.
        /// </summary>
        protected TElXMLRevocationValues GetRevocationValues()
        {

            unchecked
            {
                if (FRevocationValues == null)
                {
                    FRevocationValues = new TElXMLRevocationValues(FVersion);
                }

                return FRevocationValues;
            }

        }

        /// <summary>
        /// Setting an ID is rejected for 1.0 and 1.2.2, which matches the load and save paths that
        /// ignore the Id there.
        /// </summary>
        protected void SetID(string Value)
        {

            if ((FVersion == XAdESVersion1) || (FVersion == XAdESVersion122))
                throw new SBXMLDefs.EElXMLAdESError(ErrorPropertyNotSupported, SPropertyNotSupported);
            // Null and empty values are both accepted, and IsEmpty and SaveToXML treat both as no
            // Id.
            FID = Value;
        }

        /// <summary>
        /// Basic is allowed only in version 1, and BES and EPES are rejected in version 1. Extended
        /// forms need version 1.3.2 or later.
        /// </summary>
        protected void SetXAdESForm(Int16 Value)
        {

            // Example: in version 1.2.2, Basic fails the first clause, and in version 1, BES or
            // EPES fails the second. A, XL, X, C and T pass this line for any version.
            if (((Value == XAdESFormBasic) && (FVersion != XAdESVersion1)) || (((Value == XAdESFormBES) || (Value == XAdESFormEPES)) && (FVersion == XAdESVersion1)))
                throw new SBXMLDefs.EElXMLAdESError(ErrorUnsupportedXAdESForm, SUnsupportedXAdESForm);
            // For an FVersion outside the four codes, only Basic is refused above, so BES, EPES
            // and the extended forms pass both checks.
            if (((FVersion == XAdESVersion1) || (FVersion == XAdESVersion122)) && __Global.IsExtendedXAdESForm(Value))
                throw new SBXMLDefs.EElXMLAdESError(ErrorUnsupportedXAdESForm, SUnsupportedXAdESForm);
            FXAdESForm = Value;
        }

        /// <summary>
        /// Uses the default element name UnsignedSignatureProperties and passes false for
        /// SupportedV141 to the base constructor.
        /// </summary>
        public TElXMLUnsignedSignatureProperties(System.Int16 AVersion) : this(AVersion, "UnsignedSignatureProperties", false)
        {
        }

        /// <summary>
        /// Keeps the caller's element name and passes false for SupportedV141, as the one-argument
        /// form does.
        /// </summary>
        public TElXMLUnsignedSignatureProperties(System.Int16 AVersion, string AName) : this(AVersion, AName, false)
        {
        }

        /// <summary>
        /// The timestamp list class depends on the version. The V2, V141 archive and
        /// validation-data lists exist only for 1.3.2 and 1.4.1, and they stay null otherwise, so
        /// every user has to check them for null. Any other version value leaves all timestamp
        /// lists null. The form starts at A, so a save with no form set writes every group that has
        /// content.
        /// </summary>
        public TElXMLUnsignedSignatureProperties(System.Int16 AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
        {
            FID = SBXMLDefs.__Global.EmptyXMLString;
            // The counter-signature list exists for every version, unlike the timestamp lists
            // chosen below.
            FCounterSignatures = new TElXMLCounterSignatureList();
            switch (FVersion)
            {
                case XAdESVersion1:
                    FSignatureTimestamps = new TElXMLTimestampList();
                    FSigAndRefsTimestamps = new TElXMLTimestampList();
                    FRefsOnlyTimestamps = new TElXMLTimestampList();
                    FArchiveTimestamps = new TElXMLTimestampList();
                    break;
                case XAdESVersion122:
                    FSignatureTimestamps = new TElXMLTimestampList_v1_2_2();
                    FSigAndRefsTimestamps = new TElXMLTimestampList_v1_2_2();
                    FRefsOnlyTimestamps = new TElXMLTimestampList_v1_2_2();
                    FArchiveTimestamps = new TElXMLTimestampList_v1_2_2();
                    break;
                case XAdESVersion132:
                case XAdESVersion141:
                    FSignatureTimestamps = new TElXMLGenericTimestampList();
                    FSigAndRefsTimestamps = new TElXMLGenericTimestampList();
                    FRefsOnlyTimestamps = new TElXMLGenericTimestampList();
                    FArchiveTimestamps = new TElXMLGenericTimestampList();
                    // Version 1.3.2 also gets the V141 archive, validation-data and V2 lists, so a
                    // 1.3.2 object can load and save the 1.4.1-namespace timestamp elements.
                    FArchiveTimestampsV141 = new TElXMLGenericTimestampList();
                    FTimeStampValidationDataList = new TElXMLTimeStampValidationDataList();
                    FSigAndRefsTimestampsV2 = new TElXMLGenericTimestampList();
                    FRefsOnlyTimestampsV2 = new TElXMLGenericTimestampList();
                    break;
            }

            // Assigned through the property, so SetXAdESForm runs. A passes its Basic, BES and
            // EPES checks for every version.
            XAdESForm = XAdESFormA;
        }

        /// <summary>
        /// Every owned child object is freed, including the lazily created ones that may still be
        /// null.
        /// </summary>
        public override void Destroy()
        {
            // Each field is copied into an object-typed local because FreeAndNil takes a ref
            // object parameter. Whatever value it leaves there is cast back into the typed field.
            object Obj;
            Obj = FCounterSignatures;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FCounterSignatures = (TElXMLCounterSignatureList)Obj;
            Obj = FAttrAuthoritiesCertValues;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FAttrAuthoritiesCertValues = (TElXMLCertificateValues)Obj;
            Obj = FAttributeCertificateRefs;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FAttributeCertificateRefs = (TElXMLCompleteCertificateRefs)Obj;
            Obj = FAttributeCertificateRefsV2;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FAttributeCertificateRefsV2 = (TElXMLCertIDListV2)Obj;
            Obj = FAttributeRevocationRefs;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FAttributeRevocationRefs = (TElXMLCompleteRevocationRefs)Obj;
            Obj = FAttributeRevocationValues;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FAttributeRevocationValues = (TElXMLRevocationValues)Obj;
            Obj = FCompleteCertificateRefs;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FCompleteCertificateRefs = (TElXMLCompleteCertificateRefs)Obj;
            Obj = FCompleteCertificateRefsV2;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FCompleteCertificateRefsV2 = (TElXMLCertIDListV2)Obj;
            Obj = FCompleteRevocationRefs;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FCompleteRevocationRefs = (TElXMLCompleteRevocationRefs)Obj;
            Obj = FCertificateValues;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FCertificateValues = (TElXMLCertificateValues)Obj;
            Obj = FRevocationValues;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FRevocationValues = (TElXMLRevocationValues)Obj;
            Obj = FSignatureTimestamps;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FSignatureTimestamps = (TElXMLCustomTimestampList)Obj;
            Obj = FSigAndRefsTimestamps;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FSigAndRefsTimestamps = (TElXMLCustomTimestampList)Obj;
            Obj = FSigAndRefsTimestampsV2;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FSigAndRefsTimestampsV2 = (TElXMLCustomTimestampList)Obj;
            Obj = FRefsOnlyTimestamps;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FRefsOnlyTimestamps = (TElXMLCustomTimestampList)Obj;
            Obj = FRefsOnlyTimestampsV2;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FRefsOnlyTimestampsV2 = (TElXMLCustomTimestampList)Obj;
            Obj = FArchiveTimestamps;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FArchiveTimestamps = (TElXMLCustomTimestampList)Obj;
            Obj = FArchiveTimestampsV141;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FArchiveTimestampsV141 = (TElXMLCustomTimestampList)Obj;
            Obj = FTimeStampValidationDataList;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FTimeStampValidationDataList = (TElXMLTimeStampValidationDataList)Obj;
            // The Id string is released only after every child object above has been freed.
            SBUtils.__Global.ReleaseString(ref FID);
            // The base Destroy runs last, after every field owned by this class has been released.
            base.Destroy();
        }

        /// <summary>
        /// The singular containers are freed and set back to null so the getters create them again,
        /// while the timestamp lists are only emptied because they are created once in the
        /// constructor. The form is reset to A.
        /// </summary>
        public override void Clear()
        {
            object Obj;
            // The base state is cleared first, and then this class's own Id, lists and containers.
            base.Clear();
            FID = SBXMLDefs.__Global.EmptyXMLString;
            // The list itself is kept and only emptied, so the CounterSignatures property returns
            // the same instance afterwards.
            FCounterSignatures.Clear();
            Obj = FAttrAuthoritiesCertValues;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FAttrAuthoritiesCertValues = (TElXMLCertificateValues)Obj;
            Obj = FAttributeCertificateRefs;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FAttributeCertificateRefs = (TElXMLCompleteCertificateRefs)Obj;
            Obj = FAttributeCertificateRefsV2;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FAttributeCertificateRefsV2 = (TElXMLCertIDListV2)Obj;
            Obj = FAttributeRevocationRefs;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FAttributeRevocationRefs = (TElXMLCompleteRevocationRefs)Obj;
            Obj = FAttributeRevocationValues;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FAttributeRevocationValues = (TElXMLRevocationValues)Obj;
            Obj = FCompleteCertificateRefs;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FCompleteCertificateRefs = (TElXMLCompleteCertificateRefs)Obj;
            Obj = FCompleteCertificateRefsV2;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FCompleteCertificateRefsV2 = (TElXMLCertIDListV2)Obj;
            Obj = FCompleteRevocationRefs;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FCompleteRevocationRefs = (TElXMLCompleteRevocationRefs)Obj;
            Obj = FCertificateValues;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FCertificateValues = (TElXMLCertificateValues)Obj;
            Obj = FRevocationValues;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FRevocationValues = (TElXMLRevocationValues)Obj;
            // On versions 1 and 1.2.2 the V2, V141 archive and validation-data lists were never
            // created, so these guards skip them.
            if (FSignatureTimestamps != null)
            {
                FSignatureTimestamps.Clear();
            }

            if (FSigAndRefsTimestamps != null)
            {
                FSigAndRefsTimestamps.Clear();
            }

            if (FSigAndRefsTimestampsV2 != null)
            {
                FSigAndRefsTimestampsV2.Clear();
            }

            if (FRefsOnlyTimestamps != null)
            {
                FRefsOnlyTimestamps.Clear();
            }

            if (FRefsOnlyTimestampsV2 != null)
            {
                FRefsOnlyTimestampsV2.Clear();
            }

            if (FArchiveTimestamps != null)
            {
                FArchiveTimestamps.Clear();
            }

            if (FArchiveTimestampsV141 != null)
            {
                FArchiveTimestampsV141.Clear();
            }

            if (FTimeStampValidationDataList != null)
            {
                FTimeStampValidationDataList.Clear();
            }

            // Set through the property as in the constructor. A cleared object therefore checks
            // emptiness and saves with the full A ladder until LoadFromXML or a caller picks
            // another form.
            XAdESForm = XAdESFormA;
        }

        /// <summary>
        /// The form works as a ladder: each level adds its own elements to the check and then falls
        /// through to the next lower level. So an A form checks archive timestamps, values, X
        /// timestamps, refs and signature timestamps, while a T form checks only the signature
        /// timestamps. Counter-signatures and the ID are checked for every form.
        /// </summary>
        public override bool IsEmpty()
        {
            Int16 Form;
            // The form is copied into a local because each ladder step lowers the local to hand
            // control to the next step. FXAdESForm itself stays unchanged.
            Form = XAdESForm;
            // The result starts from the Id test and is then only narrowed with &&, so any group
            // found non-empty below makes it false.
            bool Result = FID == null || FID.Length == 0;
            // The base ladder ends at T and never reaches the extended checks below, because Form
            // never turns into an extended value along the way.
            if (Form == XAdESFormA)
            {
                // Both archive lists count at A, whichever namespace their items were loaded from.
                Result = Result && (FArchiveTimestamps == null || FArchiveTimestamps.Count == 0) && (FArchiveTimestampsV141 == null || FArchiveTimestampsV141.Count == 0);
                Form = XAdESFormXL;
            }

            if (Form == XAdESFormXL)
            {
                // All four value containers are tested here, including the two attribute ones that
                // LoadFromXML does not consider when it picks the form.
                Result = Result && (FCertificateValues == null || FCertificateValues.IsEmpty()) && (FRevocationValues == null || FRevocationValues.IsEmpty()) && (FAttrAuthoritiesCertValues == null || FAttrAuthoritiesCertValues.IsEmpty()) && ((FAttributeRevocationValues == null || FAttributeRevocationValues.IsEmpty()));
                Form = XAdESFormX;
            }

            if (Form == XAdESFormX)
            {
                // Only the base X timestamp lists are tested here. The V2 lists are checked on the
                // extended ladder alone.
                Result = Result && (FSigAndRefsTimestamps == null || FSigAndRefsTimestamps.Count == 0) && (FRefsOnlyTimestamps == null || FRefsOnlyTimestamps.Count == 0);
                Form = XAdESFormC;
            }

            if (Form == XAdESFormC)
            {
                // A null container counts as empty. A container that exists, even one created only
                // by reading its property, is asked through its own IsEmpty.
                Result = Result && (FCompleteCertificateRefs == null || FCompleteCertificateRefs.IsEmpty()) && (FCompleteRevocationRefs == null || FCompleteRevocationRefs.IsEmpty()) && (FAttributeCertificateRefs == null || FAttributeCertificateRefs.IsEmpty()) && ((FAttributeRevocationRefs == null || FAttributeRevocationRefs.IsEmpty()));
                Form = XAdESFormT;
            }

            if (Form == XAdESFormT)
            {
                // Example: with form T, one archive timestamp, no Id, no signature timestamps and
                // no counter-signatures, the result is true, because the archive check sits above
                // T on the ladder.
                Result = Result && (FSignatureTimestamps == null || FSignatureTimestamps.Count == 0);
            }

            // ExtendedXL and ExtendedXLong check the same value elements, so both fall through to
            // ExtendedX.
            if (Form == XAdESFormExtendedA)
            {
                // The same archive test as the base A step, reached only when the form is
                // ExtendedA.
                Result = Result && (FArchiveTimestamps == null || FArchiveTimestamps.Count == 0) && (FArchiveTimestampsV141 == null || FArchiveTimestampsV141.Count == 0);
                Form = XAdESFormExtendedXL;
            }

            if ((Form == XAdESFormExtendedXL) || (Form == XAdESFormExtendedXLong))
            {
                Result = Result && (FCertificateValues == null || FCertificateValues.IsEmpty()) && (FRevocationValues == null || FRevocationValues.IsEmpty()) && (FAttrAuthoritiesCertValues == null || FAttrAuthoritiesCertValues.IsEmpty()) && ((FAttributeRevocationValues == null || FAttributeRevocationValues.IsEmpty()));
                Form = XAdESFormExtendedX;
            }

            if (Form == XAdESFormExtendedX)
            {
                // Only the V2 X timestamp lists count here. The base SigAndRefs and RefsOnly lists
                // are not tested on the extended ladder.
                Result = Result && (FSigAndRefsTimestampsV2 == null || FSigAndRefsTimestampsV2.Count == 0) && (FRefsOnlyTimestampsV2 == null || FRefsOnlyTimestampsV2.Count == 0);
                Form = XAdESFormExtendedC;
            }

            // At the extended C level, the V2 certificate lists are tested by Count, while the
            // revocation refs are tested with IsEmpty as in the base ladder.
            if (Form == XAdESFormExtendedC)
            {
                Result = Result && (FCompleteCertificateRefsV2 == null || FCompleteCertificateRefsV2.Count == 0) && (FCompleteRevocationRefs == null || FCompleteRevocationRefs.IsEmpty()) && (FAttributeCertificateRefsV2 == null || FAttributeCertificateRefsV2.Count == 0) && ((FAttributeRevocationRefs == null || FAttributeRevocationRefs.IsEmpty()));
                Form = XAdESFormExtendedT;
            }

            if (Form == XAdESFormExtendedT)
            {
                // Example: with form ExtendedC, only the ExtendedC and ExtendedT steps run. The V2
                // certificate lists, the revocation refs and the signature timestamps are tested,
                // but no X-level timestamps.
                Result = Result && (FSignatureTimestamps == null || FSignatureTimestamps.Count == 0);
            }

            // For Basic, BES, EPES and the extended BES and EPES, no ladder step matches, so only
            // the Id and this count decide the result.
            return Result && FCounterSignatures.Count == 0;
        }

        /// <summary>
        /// Clear runs before the argument checks, so a failed load still leaves the object emptied.
        /// The element must match FName case-insensitively and FNamespaceURI exactly.
        /// </summary>
        public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
        {
            // Declared outside the try so that the finally block can release it after the child
            // scan.
            string ElementName = null;
            Clear();
            if (Element == null)
                throw new SBXMLDefs.EElXMLAdESError(ErrorNoXMLElement, SErrorNoXMLElement);
            if (!((Element as SBXMLCore.TElXMLDOMElement) != null && SBStrUtils.__Global.LowerCase(Element.LocalName) == SBStrUtils.__Global.LowerCase(FName)) || Element.NamespaceURI != FNamespaceURI)
                throw new SBXMLDefs.EElXMLAdESError(ErrorInvalidXAdESElement, SErrorInvalidXAdESElement);
            // FXMLElement is set before any child is read, so it points at the source element even
            // if a child load later throws.
            FXMLElement = Element;
            // An Id attribute is not supported in 1.0 and 1.2.2, so any Id in the XML is ignored
            // for those versions.
            if ((FVersion == XAdESVersion1) || (FVersion == XAdESVersion122))
            {
                FID = "";
            }
            else
            {
                FID = Element["Id"];
            }

            {
                SBXMLCore.TElXMLDOMElement Found;
                // Each singular child element is loaded through its property getter. The getter
                // creates the container on demand and throws for versions that do not support it,
                // which is why the version guards come first.
                Found = SBXMLSec.__Global.FindChildElementXAdES(Element, "CompleteCertificateRefs", FNamespaceURI);
                if (Found != null)
                {
                    CompleteCertificateRefs.LoadFromXML(Found);
                }

                if ((FVersion != XAdESVersion1) && (FVersion != XAdESVersion122))
                {
                    // The V2 elements and the V141 archive timestamps are looked up in the fixed
                    // 1.4.1 namespace, not in FNamespaceURI.
                    Found = SBXMLSec.__Global.FindChildElementXAdES(Element, "CompleteCertificateRefsV2", XAdESNamespace141);
                    if (Found != null)
                    {
                        CompleteCertificateRefsV2.LoadFromXML(Found);
                    }
                }

                // CompleteRevocationRefs, CertificateValues and RevocationValues have no version
                // guard, because their getters accept every version.
                Found = SBXMLSec.__Global.FindChildElementXAdES(Element, "CompleteRevocationRefs", FNamespaceURI);
                if (Found != null)
                {
                    CompleteRevocationRefs.LoadFromXML(Found);
                }

                // Attribute refs are read from 1.2.2 on, which matches the getters that refuse
                // only version 1. AttributeCertificateRefsV2 is also skipped for 1.2.2.
                if (FVersion != XAdESVersion1)
                {
                    Found = SBXMLSec.__Global.FindChildElementXAdES(Element, "AttributeCertificateRefs", FNamespaceURI);
                    if (Found != null)
                    {
                        AttributeCertificateRefs.LoadFromXML(Found);
                    }

                    if (FVersion != XAdESVersion122)
                    {
                        Found = SBXMLSec.__Global.FindChildElementXAdES(Element, "AttributeCertificateRefsV2", XAdESNamespace141);
                        if (Found != null)
                        {
                            AttributeCertificateRefsV2.LoadFromXML(Found);
                        }
                    }

                    Found = SBXMLSec.__Global.FindChildElementXAdES(Element, "AttributeRevocationRefs", FNamespaceURI);
                    if (Found != null)
                    {
                        AttributeRevocationRefs.LoadFromXML(Found);
                    }
                }

                Found = SBXMLSec.__Global.FindChildElementXAdES(Element, "CertificateValues", FNamespaceURI);
                if (Found != null)
                {
                    CertificateValues.LoadFromXML(Found);
                }

                Found = SBXMLSec.__Global.FindChildElementXAdES(Element, "RevocationValues", FNamespaceURI);
                if (Found != null)
                {
                    RevocationValues.LoadFromXML(Found);
                }

                // AttrAuthoritiesCertValues and AttributeRevocationValues are guarded for both 1
                // and 1.2.2, the same versions their getters refuse.
                if ((FVersion != XAdESVersion1) && (FVersion != XAdESVersion122))
                {
                    Found = SBXMLSec.__Global.FindChildElementXAdES(Element, "AttrAuthoritiesCertValues", FNamespaceURI);
                    if (Found != null)
                    {
                        AttrAuthoritiesCertValues.LoadFromXML(Found);
                    }

                    Found = SBXMLSec.__Global.FindChildElementXAdES(Element, "AttributeRevocationValues", FNamespaceURI);
                    if (Found != null)
                    {
                        AttributeRevocationValues.LoadFromXML(Found);
                    }
                }

                // The repeatable children are gathered in a single pass in document order, and
                // their names are matched case-insensitively.
                try
                {
                    SBXMLCore.TElXMLDOMNode Child;
                    // The scan walks direct children only, through FirstChild and NextSibling, so
                    // nested descendants are never visited.
                    Child = Element.FirstChild;
                    while (Child != null)
                    {
                        if (Child.NodeType == XmlNodeElement)
                        {
                            // Local names are lowered, so every literal compared below must stay
                            // lowercase to match anything.
                            ElementName = SBStrUtils.__Global.LowerCase(Child.LocalName);
                            // Counter-signatures are accepted in any namespace, because only the
                            // lowered name is compared.
                            if (ElementName == "countersignature")
                            {
                                TElXMLCounterSignature NewCounterSignature;
                                // Each counter-signature is built with this object's FVersion.
                                NewCounterSignature = new TElXMLCounterSignature(FVersion);
                                // If parsing fails, the new counter-signature is freed before the
                                // exception is passed on, so a partly loaded item is never added
                                // to the list. Items loaded earlier stay in the list.
                                try
                                {
                                    NewCounterSignature.LoadFromXML((Child as SBXMLCore.TElXMLDOMElement));
                                    // Added only after its LoadFromXML has returned without
                                    // throwing.
                                    FCounterSignatures.Add(NewCounterSignature);
                                }
                                catch (System.Exception)
                                {
                                    object Obj;
                                    Obj = NewCounterSignature;
                                    SBUtils.__Global.FreeAndNil(ref Obj);
                                    NewCounterSignature = (TElXMLCounterSignature)Obj;
                                    throw;
                                }
                            }
                            else
                                if (ElementName == "signaturetimestamp")
                                {
                                    // The base timestamp names are accepted in any namespace and
                                    // loaded with FVersion into the matching list.
                                    __Global.LoadTimestamp(FSignatureTimestamps, (Child as SBXMLCore.TElXMLDOMElement), FVersion, "SignatureTimeStamp");
                                }
                                else
                                    if (ElementName == "sigandrefstimestamp")
                                    {
                                        __Global.LoadTimestamp(FSigAndRefsTimestamps, (Child as SBXMLCore.TElXMLDOMElement), FVersion, "SigAndRefsTimeStamp");
                                    }
                                    else
                                        if (FSigAndRefsTimestampsV2 != null && ElementName == "sigandrefstimestampv2" && Child.NamespaceURI == XAdESNamespace141)
                                        {
                                            // V2 timestamps need the 1.4.1 namespace and an
                                            // existing list. On versions 1 and 1.2.2 the list is
                                            // null, so such children are skipped without an error.
                                            __Global.LoadTimestamp(FSigAndRefsTimestampsV2, (Child as SBXMLCore.TElXMLDOMElement), XAdESVersion141, "SigAndRefsTimeStampV2");
                                        }
                                        else
                                            if (ElementName == "refsonlytimestamp")
                                            {
                                                __Global.LoadTimestamp(FRefsOnlyTimestamps, (Child as SBXMLCore.TElXMLDOMElement), FVersion, "RefsOnlyTimeStamp");
                                            }
                                            else
                                                if (FRefsOnlyTimestampsV2 != null && ElementName == "refsonlytimestampv2" && Child.NamespaceURI == XAdESNamespace141)
                                                {
                                                    __Global.LoadTimestamp(FRefsOnlyTimestampsV2, (Child as SBXMLCore.TElXMLDOMElement), XAdESVersion141, "RefsOnlyTimeStampV2");
                                                }
                                                else
                                                    if (ElementName == "archivetimestamp")
                                                    {
                                                        // An ArchiveTimeStamp in FNamespaceURI always goes
                                                        // to the base list, even when FNamespaceURI is the
                                                        // 1.4.1 namespace. The V141 list is tried only when
                                                        // the namespaces differ.
                                                        if (Child.NamespaceURI == FNamespaceURI)
                                                        {
                                                            __Global.LoadTimestamp(FArchiveTimestamps, (Child as SBXMLCore.TElXMLDOMElement), FVersion, "ArchiveTimeStamp");
                                                        }
                                                        else
                                                            if (FArchiveTimestampsV141 != null && Child.NamespaceURI == XAdESNamespace141)
                                                            {
                                                                // Archive timestamps in any other namespace, or in
                                                                // the 1.4.1 namespace on versions 1 and 1.2.2, are
                                                                // ignored.
                                                                __Global.LoadTimestamp(FArchiveTimestampsV141, (Child as SBXMLCore.TElXMLDOMElement), XAdESVersion141, "ArchiveTimeStamp");
                                                            }
                                                    }
                                                    else
                                                        if (ElementName == "timestampvalidationdata" && Child.NamespaceURI == XAdESNamespace141 && FTimeStampValidationDataList != null)
                                                        {
                                                            TElXMLTimeStampValidationData NewTimeStampValidationData;
                                                            // Validation data is parsed with the 1.4.1 version
                                                            // code and, like a counter-signature, is freed again
                                                            // if its parse throws.
                                                            NewTimeStampValidationData = new TElXMLTimeStampValidationData(XAdESVersion141);
                                                            try
                                                            {
                                                                NewTimeStampValidationData.LoadFromXML((Child as SBXMLCore.TElXMLDOMElement));
                                                                FTimeStampValidationDataList.Add(NewTimeStampValidationData);
                                                            }
                                                            catch (System.Exception)
                                                            {
                                                                object Obj;
                                                                Obj = NewTimeStampValidationData;
                                                                SBUtils.__Global.FreeAndNil(ref Obj);
                                                                NewTimeStampValidationData = (TElXMLTimeStampValidationData)Obj;
                                                                throw;
                                                            }
                                                        }
                        }

                        // Unrecognised element names fall through every branch and are skipped, so
                        // unknown children do not stop the load.
                        Child = Child.NextSibling;
                    }
                }

                finally
                {
                    // Released whether the scan finished or a child load threw.
                    SBUtils.__Global.ReleaseString(ref ElementName);
                }
            }



            // Form detection goes from the richest content down: any archive timestamp means A,
            // then certificate or revocation values mean XL, then SigAndRefs or RefsOnly
            // timestamps mean X, then complete refs mean C, then a signature timestamp means T.
            // Only the highest level that has content decides the form, so a signature with values
            // but no timestamps is still reported as XL.
            if (FArchiveTimestampsV141 != null && FArchiveTimestampsV141.Count > 0)
                XAdESForm = XAdESFormA;
            else if (FArchiveTimestamps != null && FArchiveTimestamps.Count > 0)
                XAdESForm = XAdESFormA;
            else if ((FCertificateValues != null && !FCertificateValues.IsEmpty()) || (FRevocationValues != null && !FRevocationValues.IsEmpty()))
                XAdESForm = XAdESFormXL;
            else if ((FSigAndRefsTimestamps != null && FSigAndRefsTimestamps.Count > 0) || (FRefsOnlyTimestamps != null && FRefsOnlyTimestamps.Count > 0))
                XAdESForm = XAdESFormX;
            else if ((FCompleteCertificateRefs != null && !FCompleteCertificateRefs.IsEmpty()) || (FCompleteRevocationRefs != null && !FCompleteRevocationRefs.IsEmpty()))
                XAdESForm = XAdESFormC;
            else if (FSignatureTimestamps != null && FSignatureTimestamps.Count > 0)
                XAdESForm = XAdESFormT;
            else if (FVersion == XAdESVersion1)
                XAdESForm = XAdESFormBasic;
            else
                XAdESForm = XAdESFormEPES;

            // The extended forms exist only from version 1.3.2 on, and IsExtendedXAdESForm values
            // are rejected for 1 and 1.2.2, so this upgrade step is limited to the later versions.
            if (FVersion != XAdESVersion1 && FVersion != XAdESVersion122)
            {
                // Non-empty CompleteCertificateRefsV2 turns the base form found above into its
                // extended counterpart, for example C into ExtendedC.
                if (FCompleteCertificateRefsV2 != null && !FCompleteCertificateRefsV2.IsEmpty())
                    XAdESForm = __Global.XAdESFormToExtendedForm(XAdESForm);

                // V2 timestamps raise the form to at least ExtendedX. An extended form already
                // above X (A, XL or XLong) is kept, and anything lower is pushed up to ExtendedX.
                // Example: base form C with one RefsOnlyTimeStampV2 becomes ExtendedX.
                if ((FSigAndRefsTimestampsV2 != null && FSigAndRefsTimestampsV2.Count > 0) || (FRefsOnlyTimestampsV2 != null && FRefsOnlyTimestampsV2.Count > 0))
                {
                    XAdESForm = __Global.XAdESFormToExtendedForm(XAdESForm);
                    if (XAdESForm != XAdESFormExtendedA && XAdESForm != XAdESFormExtendedXL && XAdESForm != XAdESFormExtendedXLong)
                        XAdESForm = XAdESFormExtendedX;
                }
                else if (XAdESForm == XAdESFormExtendedXL)
                {
                    // Without V2 timestamps, ExtendedXL is relabeled ExtendedXLong. IsEmpty and
                    // SaveToXML treat the two alike, so only the reported form changes.
                    XAdESForm = XAdESFormExtendedXLong;
                }
            }
        }

        /// <summary>
        /// Elements are written in a fixed order: counter-signatures, signature timestamps, refs, X
        /// timestamps, values, then archive timestamps. Writing stops after the last group that
        /// belongs to the current form, so content kept for higher forms is left out of the output.
        /// </summary>
        public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
        {
            int I;
            int Cnt;
            // A null Document is refused before any element is created or FXMLElement is changed.
            if (Document == null)
                throw new SBXMLDefs.EElXMLAdESError(ErrorNoXMLDocument, SErrorNoXMLDocument);
            // The element is created in FNamespaceURI under FName, the same pair LoadFromXML
            // requires when reading.
            SBXMLCore.TElXMLDOMElement Result = Document.CreateElementNS(FNamespaceURI, FName);
            // FXMLElement is replaced by the new element on every save.
            FXMLElement = Result;

            // no ID in 1.0 or 1.2.2
            if (FVersion != XAdESVersion1 && FVersion != XAdESVersion122 && ((FID != null ? FID.Length : 0) > 0))
                Result["Id"] = FID;

            {
                Cnt = FCounterSignatures.Count - 1;
                I = 0;
                if (I <= Cnt)
                {
                    Cnt++;
                    do
                    {
                        // With a Formatter, appending is left to its AppendElement, which gets the
                        // parent, the item and the document. Without one, the item saves itself
                        // and is appended directly. Every group below makes the same choice.
                        if (Formatter != null)
                        {
                            Formatter.AppendElement(Result, FCounterSignatures[I], Document);
                        }
                        else
                        {
                            var ChildElement = FCounterSignatures[I].SaveToXML(Document);
                            Result.AppendChild(ChildElement);
                        }

                        I++;
                    }
                    while (I != Cnt);
                }
            }

            // Forms without any unsigned timestamp data stop after the counter-signatures. This
            // check reads the field directly, while the later checks go through the property; both
            // return the same value.
            if (FXAdESForm == XAdESFormBasic || FXAdESForm == XAdESFormBES || FXAdESForm == XAdESFormEPES || FXAdESForm == XAdESFormExtendedBES || FXAdESForm == XAdESFormExtendedEPES)
                return Result;
            // Signature timestamps are written for T and every higher form, base or extended.
            if (FSignatureTimestamps != null)
            {
                Cnt = FSignatureTimestamps.Count - 1;
                I = 0;
                if (I <= Cnt)
                {
                    Cnt++;
                    do
                    {
                        // The element name is assigned before each save, so an item always comes
                        // out under this list's tag whatever name it was loaded or built with.
                        FSignatureTimestamps[I].FName = "SignatureTimeStamp";
                        if (Formatter != null)
                        {
                            Formatter.AppendElement(Result, FSignatureTimestamps[I], Document);
                        }
                        else
                        {
                            var ChildElement = FSignatureTimestamps[I].SaveToXML(Document);
                            Result.AppendChild(ChildElement);
                        }

                        I++;
                    }
                    while (I != Cnt);
                }
            }

            if (XAdESForm == XAdESFormT || XAdESForm == XAdESFormExtendedT)
                return Result;
            // Each single container is written only when it exists and its IsEmpty returns false,
            // so a container created just by reading its property adds no element.
            if (FCompleteCertificateRefs != null && !FCompleteCertificateRefs.IsEmpty())
            {
                if (Formatter != null)
                {
                    Formatter.AppendElement(Result, FCompleteCertificateRefs, Document);
                }
                else
                {
                    var ChildElement = FCompleteCertificateRefs.SaveToXML(Document);
                    Result.AppendChild(ChildElement);
                }
            }

            // The V2 refs go right after CompleteCertificateRefs and before the revocation refs,
            // for base and extended forms alike, with no version test of their own.
            if (FCompleteCertificateRefsV2 != null && !FCompleteCertificateRefsV2.IsEmpty())
            {
                if (Formatter != null)
                {
                    Formatter.AppendElement(Result, FCompleteCertificateRefsV2, Document);
                }
                else
                {
                    var ChildElement = FCompleteCertificateRefsV2.SaveToXML(Document);
                    Result.AppendChild(ChildElement);
                }
            }

            if (FCompleteRevocationRefs != null && !FCompleteRevocationRefs.IsEmpty())
            {
                if (Formatter != null)
                {
                    Formatter.AppendElement(Result, FCompleteRevocationRefs, Document);
                }
                else
                {
                    var ChildElement = FCompleteRevocationRefs.SaveToXML(Document);
                    Result.AppendChild(ChildElement);
                }
            }

            // Attribute refs are left out only for version 1, the same rule that their getters and
            // the load path follow.
            if (FVersion != XAdESVersion1)
            {
                if (FAttributeCertificateRefs != null && !FAttributeCertificateRefs.IsEmpty())
                {
                    if (Formatter != null)
                    {
                        Formatter.AppendElement(Result, FAttributeCertificateRefs, Document);
                    }
                    else
                    {
                        var ChildElement = FAttributeCertificateRefs.SaveToXML(Document);
                        Result.AppendChild(ChildElement);
                    }
                }

                if (FAttributeCertificateRefsV2 != null && !FAttributeCertificateRefsV2.IsEmpty())
                {
                    if (Formatter != null)
                    {
                        Formatter.AppendElement(Result, FAttributeCertificateRefsV2, Document);
                    }
                    else
                    {
                        var ChildElement = FAttributeCertificateRefsV2.SaveToXML(Document);
                        Result.AppendChild(ChildElement);
                    }
                }

                if (FAttributeRevocationRefs != null && !FAttributeRevocationRefs.IsEmpty())
                {
                    if (Formatter != null)
                    {
                        Formatter.AppendElement(Result, FAttributeRevocationRefs, Document);
                    }
                    else
                    {
                        var ChildElement = FAttributeRevocationRefs.SaveToXML(Document);
                        Result.AppendChild(ChildElement);
                    }
                }
            }

            if (XAdESForm == XAdESFormC || XAdESForm == XAdESFormExtendedC)
                return Result;
            // X timestamps are written as SigAndRefs, SigAndRefsV2, RefsOnly and then RefsOnlyV2,
            // whatever order they had in the source document.
            if (FSigAndRefsTimestamps != null)
            {
                Cnt = FSigAndRefsTimestamps.Count - 1;
                I = 0;
                if (I <= Cnt)
                {
                    Cnt++;
                    do
                    {
                        FSigAndRefsTimestamps[I].FName = "SigAndRefsTimeStamp";
                        if (Formatter != null)
                        {
                            Formatter.AppendElement(Result, FSigAndRefsTimestamps[I], Document);
                        }
                        else
                        {
                            var ChildElement = FSigAndRefsTimestamps[I].SaveToXML(Document);
                            Result.AppendChild(ChildElement);
                        }

                        I++;
                    }
                    while (I != Cnt);
                }
            }

            if (FSigAndRefsTimestampsV2 != null)
            {
                Cnt = FSigAndRefsTimestampsV2.Count - 1;
                I = 0;
                if (I <= Cnt)
                {
                    Cnt++;
                    do
                    {
                        FSigAndRefsTimestampsV2[I].FName = "SigAndRefsTimeStampV2";
                        if (Formatter != null)
                        {
                            Formatter.AppendElement(Result, FSigAndRefsTimestampsV2[I], Document);
                        }
                        else
                        {
                            var ChildElement = FSigAndRefsTimestampsV2[I].SaveToXML(Document);
                            Result.AppendChild(ChildElement);
                        }

                        I++;
                    }
                    while (I != Cnt);
                }
            }

            if (FRefsOnlyTimestamps != null)
            {
                Cnt = FRefsOnlyTimestamps.Count - 1;
                I = 0;
                if (I <= Cnt)
                {
                    Cnt++;
                    do
                    {
                        FRefsOnlyTimestamps[I].FName = "RefsOnlyTimeStamp";
                        if (Formatter != null)
                        {
                            Formatter.AppendElement(Result, FRefsOnlyTimestamps[I], Document);
                        }
                        else
                        {
                            var ChildElement = FRefsOnlyTimestamps[I].SaveToXML(Document);
                            Result.AppendChild(ChildElement);
                        }

                        I++;
                    }
                    while (I != Cnt);
                }
            }

            if (FRefsOnlyTimestampsV2 != null)
            {
                Cnt = FRefsOnlyTimestampsV2.Count - 1;
                I = 0;
                if (I <= Cnt)
                {
                    Cnt++;
                    do
                    {
                        FRefsOnlyTimestampsV2[I].FName = "RefsOnlyTimeStampV2";
                        if (Formatter != null)
                        {
                            Formatter.AppendElement(Result, FRefsOnlyTimestampsV2[I], Document);
                        }
                        else
                        {
                            var ChildElement = FRefsOnlyTimestampsV2[I].SaveToXML(Document);
                            Result.AppendChild(ChildElement);
                        }

                        I++;
                    }
                    while (I != Cnt);
                }
            }

            if (XAdESForm == XAdESFormX || XAdESForm == XAdESFormExtendedX)
                return Result;
            // Value containers are written for every form that the checks above did not stop,
            // which covers XL, the extended XL forms, A and ExtendedA.
            if (FCertificateValues != null && !FCertificateValues.IsEmpty())
            {
                if (Formatter != null)
                {
                    Formatter.AppendElement(Result, FCertificateValues, Document);
                }
                else
                {
                    var ChildElement = FCertificateValues.SaveToXML(Document);
                    Result.AppendChild(ChildElement);
                }
            }

            if (FRevocationValues != null && !FRevocationValues.IsEmpty())
            {
                if (Formatter != null)
                {
                    Formatter.AppendElement(Result, FRevocationValues, Document);
                }
                else
                {
                    var ChildElement = FRevocationValues.SaveToXML(Document);
                    Result.AppendChild(ChildElement);
                }
            }

            // The attribute value containers are skipped for 1 and 1.2.2, even if a setter has
            // placed one in the field on those versions.
            if (FVersion != XAdESVersion1 && FVersion != XAdESVersion122)
            {
                if (FAttrAuthoritiesCertValues != null && !FAttrAuthoritiesCertValues.IsEmpty())
                {
                    if (Formatter != null)
                    {
                        Formatter.AppendElement(Result, FAttrAuthoritiesCertValues, Document);
                    }
                    else
                    {
                        var ChildElement = FAttrAuthoritiesCertValues.SaveToXML(Document);
                        Result.AppendChild(ChildElement);
                    }
                }

                if (FAttributeRevocationValues != null && !FAttributeRevocationValues.IsEmpty())
                {
                    if (Formatter != null)
                    {
                        Formatter.AppendElement(Result, FAttributeRevocationValues, Document);
                    }
                    else
                    {
                        var ChildElement = FAttributeRevocationValues.SaveToXML(Document);
                        Result.AppendChild(ChildElement);
                    }
                }
            }

            // Archive timestamps are written for the current namespace first, then those kept in
            // the 1.4.1 namespace.
            if (XAdESForm == XAdESFormXL || XAdESForm == XAdESFormExtendedXLong || XAdESForm == XAdESFormExtendedXL)
                return Result;
            if (FArchiveTimestamps != null)
            {
                Cnt = FArchiveTimestamps.Count - 1;
                I = 0;
                if (I <= Cnt)
                {
                    Cnt++;
                    do
                    {
                        FArchiveTimestamps[I].FName = "ArchiveTimeStamp";
                        if (Formatter != null)
                        {
                            Formatter.AppendElement(Result, FArchiveTimestamps[I], Document);
                        }
                        else
                        {
                            var ChildElement = FArchiveTimestamps[I].SaveToXML(Document);
                            Result.AppendChild(ChildElement);
                        }

                        I++;
                    }
                    while (I != Cnt);
                }
            }

            // Both archive lists use the local name ArchiveTimeStamp. On load they are told apart
            // only by namespace.
            if (FArchiveTimestampsV141 != null)
            {
                Cnt = FArchiveTimestampsV141.Count - 1;
                I = 0;
                if (I <= Cnt)
                {
                    Cnt++;
                    do
                    {
                        FArchiveTimestampsV141[I].FName = "ArchiveTimeStamp";
                        if (Formatter != null)
                        {
                            Formatter.AppendElement(Result, FArchiveTimestampsV141[I], Document);
                        }
                        else
                        {
                            var ChildElement = FArchiveTimestampsV141[I].SaveToXML(Document);
                            Result.AppendChild(ChildElement);
                        }

                        I++;
                    }
                    while (I != Cnt);
                }
            }

            // A and ExtendedA reach this point, and so does any form value that none of the checks
            // above names.
            return Result;
        }

        /// <summary>
        /// Reading returns the stored code. Writing goes through SetXAdESForm and can throw for a
        /// form this version does not allow.
        /// </summary>
        public Int16 XAdESForm
        {
            get
            {
                return FXAdESForm;
            }
            set
            {
                SetXAdESForm(value);
            }
        }

        /// <summary>
        /// Reading never throws, even on versions where writing through SetID does.
        /// </summary>
        public string ID
        {
            get
            {
                return FID;
            }
            set
            {
                SetID(value);
            }
        }

        /// <summary>
        /// Read-only: items are added to and removed from the returned list, because the list
        /// itself cannot be replaced.
        /// </summary>
        public TElXMLCounterSignatureList CounterSignatures
        {
            get
            {
                return FCounterSignatures;
            }
        }

        /// <summary>
        /// Returns the field directly, with no lazy creation, unlike the reference and value
        /// properties.
        /// </summary>
        public TElXMLCustomTimestampList SignatureTimestamps
        {
            get
            {
                return FSignatureTimestamps;
            }
        }

        /// <summary>
        /// The setter assigns the given object directly and does not free the one it replaces.
        /// Because Destroy and Clear free whatever the field holds, the object passed in becomes
        /// owned here. The same applies to the other setters.
        /// </summary>
        public TElXMLCompleteCertificateRefs CompleteCertificateRefs
        {
            get
            {
                return GetCompleteCertificateRefs();
            }
            set
            {
                FCompleteCertificateRefs = value;
            }
        }

        public TElXMLCompleteRevocationRefs CompleteRevocationRefs
        {
            get
            {
                return GetCompleteRevocationRefs();
            }
            set
            {
                FCompleteRevocationRefs = value;
            }
        }

        /// <summary>
        /// The getter throws for version 1, but the setter stores any value without a version
        /// check.
        /// </summary>
        public TElXMLCompleteCertificateRefs AttributeCertificateRefs
        {
            get
            {
                return GetAttributeCertificateRefs();
            }
            set
            {
                FAttributeCertificateRefs = value;
            }
        }

        public TElXMLCompleteRevocationRefs AttributeRevocationRefs
        {
            get
            {
                return GetAttributeRevocationRefs();
            }
            set
            {
                FAttributeRevocationRefs = value;
            }
        }

        public TElXMLCustomTimestampList SigAndRefsTimestamps
        {
            get
            {
                return FSigAndRefsTimestamps;
            }
        }

        public TElXMLCustomTimestampList RefsOnlyTimestamps
        {
            get
            {
                return FRefsOnlyTimestamps;
            }
        }

        public TElXMLCertificateValues CertificateValues
        {
            get
            {
                return GetCertificateValues();
            }
            set
            {
                FCertificateValues = value;
            }
        }

        public TElXMLRevocationValues RevocationValues
        {
            get
            {
                return GetRevocationValues();
            }
            set
            {
                FRevocationValues = value;
            }
        }

        /// <summary>
        /// The getter refuses versions 1 and 1.2.2, yet the setter assigns without checking.
        /// SaveToXML skips this container on those versions either way.
        /// </summary>
        public TElXMLCertificateValues AttrAuthoritiesCertValues
        {
            get
            {
                return GetAttrAuthoritiesCertValues();
            }
            set
            {
                FAttrAuthoritiesCertValues = value;
            }
        }

        public TElXMLRevocationValues AttributeRevocationValues
        {
            get
            {
                return GetAttributeRevocationValues();
            }
            set
            {
                FAttributeRevocationValues = value;
            }
        }

        public TElXMLCustomTimestampList ArchiveTimestamps
        {
            get
            {
                return FArchiveTimestamps;
            }
        }

        public TElXMLCustomTimestampList ArchiveTimestampsV141
        {
            get
            {
                return FArchiveTimestampsV141;
            }
        }

        public TElXMLTimeStampValidationDataList TimeStampValidationDataList
        {
            get
            {
                return FTimeStampValidationDataList;
            }
        }

        /// <summary>
        /// The getter creates the list with the 1.4.1 version code. A list assigned through the
        /// setter keeps whatever version it was built with.
        /// </summary>
        public TElXMLCertIDListV2 CompleteCertificateRefsV2
        {
            get
            {
                return GetCompleteCertificateRefsV2();
            }
            set
            {
                FCompleteCertificateRefsV2 = value;
            }
        }

        public TElXMLCertIDListV2 AttributeCertificateRefsV2
        {
            get
            {
                return GetAttributeCertificateRefsV2();
            }
            set
            {
                FAttributeCertificateRefsV2 = value;
            }
        }

        public TElXMLCustomTimestampList SigAndRefsTimestampsV2
        {
            get
            {
                return FSigAndRefsTimestampsV2;
            }
        }

        public TElXMLCustomTimestampList RefsOnlyTimestampsV2
        {
            get
            {
                return FRefsOnlyTimestampsV2;
            }
        }

        public override TElXMLAdESElement.MetaClass GetMetaClass()
        {
            return TElXMLUnsignedSignatureProperties.MetaClass.fInstance;
        }

        /// <summary>
        /// The metaclass for <see cref="TElXMLUnsignedSignatureProperties"/> class.
        /// </summary>
        public new class MetaClass : TElXMLAdESElement.MetaClass
        {
            public MetaClass() : base()
            {
            }

            /// <summary>
            /// Hides the base Instance, so code that uses this type gets this class's metaclass.
            /// </summary>
            new public static MetaClass Instance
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
                    return typeof(TElXMLUnsignedSignatureProperties);
                }
            }

            /// <summary>
            /// Created once in the static constructor and shared by Instance and GetMetaClass.
            /// </summary>
            internal static readonly MetaClass fInstance;
            static MetaClass()
            {
                fInstance = new MetaClass();
            }

            /// <summary>
            /// Only the three-argument overload is marked override. This one and the two-argument
            /// one call the matching constructors, which pass false for SupportedV141.
            /// </summary>
            public object @new(Int16 AVersion)
            {
                return new TElXMLUnsignedSignatureProperties(AVersion);
            }

            public object @new(Int16 AVersion, string AName)
            {
                return new TElXMLUnsignedSignatureProperties(AVersion, AName);
            }

            public override object @new(Int16 AVersion, string AName, bool SupportedV141)
            {
                return new TElXMLUnsignedSignatureProperties(AVersion, AName, SupportedV141);
            }
        }

    }
}
