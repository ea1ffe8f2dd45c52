/*
 * Holds shared integer flags and message texts for XAdES signing and verification:
 * included-property bits, an option bit, validation-result bits, error messages and timestamp type
 * codes. The bit-flag groups use distinct powers of two, so several values can be ORed into one
 * integer and each can be tested with AND. Unit inherits every constant from __Global, so the
 * constants can be reached through either class name. Warning 1591 (missing XML documentation
 * comment) is turned off here and restored after the namespace.
 */
#pragma warning disable 1591

namespace SBXMLAdESIntf {
    internal class __Global {
        /// <summary>
        /// Included-property values are single bits, so they combine freely; selecting the signer
        /// role plus production place V2 gives 1 | 8 = 9.
        /// </summary>
        public const int xipSignerRole = 1;
        
        public const int xipProductionPlace = 2;
        
        public const int xipSignerRoleV2 = 4;
        
        public const int xipProductionPlaceV2 = 8;
        
        public const int xoUseHexSerialNumber = 1;
        
        /// <summary>
        /// General and signing-certificate results use bits 1 to 0x40, and timestamp results start
        /// at 0x00010000, so the two ranges never overlap; for example, 0x00100002 means not signed
        /// plus an invalid signature timestamp.
        /// </summary>
        public const int xvrInternalError = 1;
        
        public const int xvrNotSigned = 2;
        
        public const int xvrNoSigningCertificate = 4;
        
        public const int xvrSigningCertificateNotSigned = 8;
        
        public const int xvrSigningCertificateIncomplete = 0x00000010;
        
        public const int xvrSigningCertificateInvalid = 0x00000020;
        
        public const int xvrInconsistentSigningCertificate = 0x00000040;
        
        /// <summary>
        /// Each timestamp kind has an Invalid bit followed by an Incomplete bit one position
        /// higher, as in 0x00010000 and 0x00020000.
        /// </summary>
        public const int xvrIndividualDataObjectsTimestampInvalid = 0x00010000;
        
        public const int xvrIndividualDataObjectsTimestampIncomplete = 0x00020000;
        
        public const int xvrAllDataObjectsTimestampInvalid = 0x00040000;
        
        public const int xvrAllDataObjectsTimestampIncomplete = 0x00080000;
        
        public const int xvrSignatureTimestampInvalid = 0x00100000;
        
        public const int xvrSignatureTimestampIncomplete = 0x00200000;
        
        public const int xvrRefsOnlyTimestampInvalid = 0x00400000;
        
        public const int xvrRefsOnlyTimestampIncomplete = 0x00800000;
        
        public const int xvrSigAndRefsTimestampInvalid = 0x01000000;
        
        public const int xvrSigAndRefsTimestampIncomplete = 0x02000000;
        
        public const int xvrArchiveTimestampInvalid = 0x04000000;
        
        public const int xvrArchiveTimestampIncomplete = 0x08000000;
        
        internal const string SXMLQualifyingPropertiesNotFound = @"QualifyingProperties object not found (or signature is not calculated).";
        
        internal const string SXMLSigningCertNotFound = @"Signing certificate not found";
        
        internal const string SXMLUnsignedSignaturePropertyAlreadyExists = @"Unsigned signature property already exists.";
        
        internal const string SXMLFailedToAddUnsignedSignaturePropertyToHigherForm = @"Failed to add unsigned signature property from a lower XAdES form to existent signature with a higher XAdES form.";
        
        internal const string SXMLRetrievedCertificateBadMatch = @"Retrieved certificate does not match specified CertID.";
        
        internal const string SXMLRetrievedCRLBadMatch = @"Retrieved CRL does not match specified CRLRef.";
        
        internal const string SXMLRetrievedOCSPResponseBadMatch = @"Retrieved OCSP response does not match specified OCSPRef.";
        
        internal const string SXMLInvalidXAdESVersion = @"Invalid XAdES version";
        
        internal const string SXMLValidationInformationIncomplete = @"Collected validation information is not complete";
        
        internal const string SXMLSignerProcessorExpected = @"Signer processor expected";
        
        internal const string SXMLVerifierProcessorExpected = @"Verifier processor expected";
        
        internal const string SXMLCannotAddAllDataObjectsTimeStampToSignedDocument = @"Cannot add AllDataObjectsTimeStamp to the signed xml document";
        
        internal const string SXMLAddArchiveTimestampNotSupportedAfterSigningEnd = @"Add ArchiveTimestamp not supported after signing completion. Use TElXAdESVerifier.AddArchiveTimestamp() method.";
        
        /// <summary>
        /// Some timestamp codes are not single bits: TSP_ARCHIVE is 4 | 2 | 1 = 7,
        /// TSP_ARCHIVE_1_4_1 is 32 | 7 = 39, and TSP_SIG_AND_REFS_V2 is 64 | 1 = 65. An AND test
        /// with one of these codes therefore succeeds for any value that shares even one of its
        /// bits.
        /// </summary>
        internal const int TSP_SIGNATURE = 1;
        
        internal const int TSP_REFS_ONLY = 2;
        
        internal const int TSP_SIG_AND_REFS = 3;
        
        internal const int TSP_ARCHIVE_BASE = 4;
        
        internal const int TSP_ARCHIVE = 7;
        
        internal const int TSP_ALL_DATA_OBJ = 8;
        
        internal const int TSP_I_DATA_OBJ = 16;
        
        internal const int TSP_ARCHIVE_1_4_1_BASE = 32;
        
        internal const int TSP_ARCHIVE_1_4_1 = 39;
        
        internal const int TSP_REFS_ONLY_V2 = 64;
        
        internal const int TSP_SIG_AND_REFS_V2 = 65;
    }
    
    /// <summary>
    /// Unit adds no members of its own and exposes every __Global constant through inheritance.
    /// </summary>
    internal class Unit : __Global {
    }
}
#pragma warning restore 1591
