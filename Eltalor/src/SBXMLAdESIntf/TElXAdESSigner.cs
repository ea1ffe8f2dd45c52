/*
 * Builds the XAdES qualifying properties for an XML signature and, once the signature exists, adds
 * its unsigned parts: counter-signatures, timestamps and validation data. Settings such as policy,
 * roles, production place, signing certificates, form and version are kept in fields, and Generate
 * copies them into a fresh TElXMLQualifyingProperties. Every method decides whether the signature
 * has been written by checking whether FQualifyingProperties has an XMLElement. Before that,
 * counter-signatures and timestamp clients are only queued in lists; afterwards they are applied
 * directly or rejected. The signing side calls TimestampDataObjects to add signed data-object
 * timestamps, and AddUnsignedObjects to replay the queues in a fixed order and collect validation
 * references and values according to the requested form.
 */
using SBXMLAdESIntf;


namespace SBXMLAdESIntf {
    [System.ComponentModel.ToolboxItem(true)]
    internal class TElXAdESSigner : TElXAdESProcessor {
        /// <summary>
        /// Counter-signature processors supplied before the qualifying-properties element existed.
        /// AddUnsignedObjects hands each one to AddCounterSignature after that element has been
        /// written. The list is not emptied afterwards.
        /// </summary>
        protected System.Collections.ArrayList FCounterSignatures;
        /// <summary>
        /// Default timestamp client. Besides requesting its own signature timestamp,
        /// AddUnsignedObjects checks it for null to decide whether the SigAndRefs, RefsOnly and
        /// archive timestamps are requested for the higher forms.
        /// </summary>
        protected SBTSPClient.TElCustomTSPClient FTSPClient = null;
        /// <summary>
        /// Queued TSP clients, one list per timestamp kind. Each list is filled by the matching
        /// Add...Timestamp call while no qualifying-properties element exists, and consumed by
        /// TimestampDataObjects or AddUnsignedObjects. Each entry yields one timestamp, so a client
        /// added twice is asked twice.
        /// </summary>
        protected System.Collections.ArrayList FAllDataObjectsTSPClients;
        protected System.Collections.ArrayList FSignatureTSPClients;
        protected System.Collections.ArrayList FRefsOnlyTSPClients;
        protected System.Collections.ArrayList FSigAndRefsTSPClients;
        protected System.Collections.ArrayList FArchiveTSPClients;
        /// <summary>
        /// When true, a nonzero status from any timestamp request is dropped and processing moves
        /// on to the next step instead of returning that status.
        /// </summary>
        protected bool FIgnoreTimestampFailure = false;
        /// <summary>
        /// Digest method code passed to every AddCertificate call in Generate; the constructor and
        /// Clear reset it to 1.
        /// </summary>
        protected short FSigningCertificatesDigestMethod;
        /// <summary>
        /// Exposed as SignedPropertiesReferenceDigestMethod; the constructor and Clear reset it to
        /// 1 together with the certificate digest method.
        /// </summary>
        protected short FSigPropReferenceDigestMethod;
        /// <summary>
        /// Requests one data-object timestamp from ATSPClient over every entry of FReferences,
        /// writes it under SignedDataObjectProperties and returns the client status, 0 meaning
        /// success. RefURIs is only tested for null, which picks AllDataObjectsTimeStamp over
        /// IndividualDataObjectsTimeStamp; the covered references are always all of FReferences. So
        /// FReferences must be assigned before the call, as TimestampDataObjects does. A version
        /// outside 1 to 4 matches no case and returns 0 without adding a timestamp.
        /// </summary>
        protected int AddSignedPropertiesTimestamp(SBTSPClient.TElCustomTSPClient ATSPClient, SBStringList.TElStringList RefURIs, SBXMLCore.TElXMLCustomFormatter Formatter) {
            TElXAdESSigner self = this;
            int result = 0;
            // With no written qualifying-properties element there is no document to insert into,
            // so nothing happens and 0 is returned.
            if (FQualifyingProperties != null ? !(FQualifyingProperties.XMLElement != null) : true)
                return result;
            string TimestampType;
            if (RefURIs == null)
                TimestampType = "AllDataObjectsTimeStamp";
            else
                TimestampType = "IndividualDataObjectsTimeStamp";
            // All new nodes are created in the document that already holds the qualifying
            // properties, so they can be attached there.
            SBXMLCore.TElXMLDOMDocument doc = FQualifyingProperties.XMLElement.OwnerDocument;
            
            // SignedDataObjectProperties may not have been serialized yet. Its element is created
            // here so the timestamp has a parent, and it stays in the document even if the
            // timestamp request below fails.
            if (FQualifyingProperties.SignedProperties.SignedDataObjectProperties.XMLElement == null)
            {
                if (Formatter != null)
                {
                    Formatter.AppendElement(FQualifyingProperties.SignedProperties.XMLElement, FQualifyingProperties.SignedProperties.SignedDataObjectProperties, doc);
                    Formatter.Push(FQualifyingProperties.SignedProperties.XMLElement);
                }
                else
                    FQualifyingProperties.SignedProperties.XMLElement.AppendChild(FQualifyingProperties.SignedProperties.SignedDataObjectProperties.SaveToXML(doc));
            }

            SBXMLAdES.TElXMLTimestamp tsp; 
            int lastIndex, i;
            SBXMLAdES.TElXMLHashDataInfo hashDataInfo;
            object obj;
            SBXMLCore.TElXMLDOMNode lastChild;
            switch (FXAdESVersion)
            {
                // Version 1 layout: the timestamp carries one HashDataInfo per reference, holding
                // that reference's URI, URI data, URI node and a copy of its transform chain.
                case 1:
                    tsp = new SBXMLAdES.TElXMLTimestamp(FXAdESVersion, TimestampType);
                    lastIndex = FReferences.Count - 1;
                    for (i = 0; i <= lastIndex; i++)
                    {
                        hashDataInfo = new SBXMLAdES.TElXMLHashDataInfo(FXAdESVersion);
                        // The chain made by the HashDataInfo constructor is released before the
                        // field is overwritten by the clone below.
                        hashDataInfo.TransformChain.Free();
                        // The transforms are cloned into the XAdES namespace of the current
                        // version instead of being shared with the signature reference.
                        hashDataInfo.TransformChain = FReferences.get_ReferenceDefault(i).TransformChain.CloneTransforms(SBXMLAdES.__Global.GetXAdESNamespaceURI(FXAdESVersion));
                        hashDataInfo.URI = FReferences.get_ReferenceDefault(i).URI;
                        hashDataInfo.URIData = FReferences.get_ReferenceDefault(i).URIData;
                        hashDataInfo.URINode = FReferences.get_ReferenceDefault(i).URINode;
                        tsp.HashDataInfos.Add(hashDataInfo);
                    }
                    // No crypto provider is passed; only the provider manager is supplied.
                    result = tsp.Timestamp(ATSPClient, FCryptoProviderManager, default(SBCryptoProv.TElCustomCryptoProvider));
                    // On failure the unsaved timestamp object is released and the status returned,
                    // so nothing is added under SignedDataObjectProperties.
                    if (result != 0)
                    {
                        obj = tsp;
                        SBUtils.__Global.FreeAndNil(ref obj);
                        tsp = (SBXMLAdES.TElXMLTimestamp)obj;
                        return result;
                    }
                    // Runs only after a successful request and before serialization, so the
                    // property can still be changed before it is written.
                    self.DoBeforeSaveUnsignedProperty(tsp);
                    if (Formatter != null)
                    {
                        lastChild = FQualifyingProperties.SignedProperties.SignedDataObjectProperties.XMLElement.LastChild;
                        // NodeType 3 is a text node. When the formatter has left trailing
                        // whitespace, the timestamp goes in before it so the closing indentation
                        // stays last. As in the version 3/4 branch, a null LastChild leads to
                        // appending the timestamp.
                        if (lastChild != null && lastChild.NodeType == 3)
                            Formatter.InsertBefore(FQualifyingProperties.SignedProperties.SignedDataObjectProperties.XMLElement, lastChild, tsp, doc);
                        else
                            Formatter.AppendElement(FQualifyingProperties.SignedProperties.SignedDataObjectProperties.XMLElement, tsp, doc);
                    }
                    else
                        FQualifyingProperties.SignedProperties.SignedDataObjectProperties.XMLElement.AppendChild(tsp.SaveToXML(doc));
                    // The timestamp has been written into the document at this point, so the
                    // object is released.
                    obj = tsp;
                    SBUtils.__Global.FreeAndNil(ref obj);
                    tsp = (SBXMLAdES.TElXMLTimestamp)obj;
                    break;
                // Xades 1.2
                case 2:
                    {
                        // Version 2 layout: instead of copying reference data, each reference is
                        // linked by an Include whose URI is "#" followed by the reference ID; a
                        // reference with ID r1 gives "#r1". ReferencedData is set on every
                        // Include, and the reference object itself is attached as well.
                        SBXMLAdES.TElXMLTimestamp_v1_2_2 timestampV122 = new SBXMLAdES.TElXMLTimestamp_v1_2_2(FXAdESVersion, TimestampType);
                        lastIndex = FReferences.Count - 1;
                        for (i = 0; i <= lastIndex; i++)
                        {
                            SBXMLAdES.TElXMLInclude inc = new SBXMLAdES.TElXMLInclude(FXAdESVersion);
                            inc.ReferencedData = true;
                            inc.URI = "#" + FReferences.get_ReferenceDefault(i).ID;
                            inc.URIReference = FReferences.get_ReferenceDefault(i);
                            timestampV122.Includes.Add(inc);
                        }
                        result = timestampV122.Timestamp(ATSPClient, FCryptoProviderManager, default(SBCryptoProv.TElCustomCryptoProvider));
                        if (result != 0)
                        {
                            obj = timestampV122;
                            SBUtils.__Global.FreeAndNil(ref obj);
                            timestampV122 = (SBXMLAdES.TElXMLTimestamp_v1_2_2)obj;
                            return result;
                        }
                        self.DoBeforeSaveUnsignedProperty(timestampV122);
                        if (Formatter != null)
                        {
                            lastChild = FQualifyingProperties.SignedProperties.SignedDataObjectProperties.XMLElement.LastChild;
                            // Same trailing-text test as in the version 1 branch.
                            if (lastChild != null && lastChild.NodeType == 3)
                                Formatter.InsertBefore(FQualifyingProperties.SignedProperties.SignedDataObjectProperties.XMLElement, lastChild, timestampV122, doc);
                            else
                                Formatter.AppendElement(FQualifyingProperties.SignedProperties.SignedDataObjectProperties.XMLElement, timestampV122, doc);
                        }
                        else
                            FQualifyingProperties.SignedProperties.SignedDataObjectProperties.XMLElement.AppendChild(timestampV122.SaveToXML(doc));
                        obj = timestampV122;
                        SBUtils.__Global.FreeAndNil(ref obj);
                        timestampV122 = (SBXMLAdES.TElXMLTimestamp_v1_2_2)obj;
                        break;
                    }

                case 3:
                case 4:
                    {
                        // Versions 3 and 4 share one generic timestamp, built with version
                        // argument 3 for both. The client is placed in its TSPClients list rather
                        // than passed to Timestamp, and each reference object is handed over as
                        // timestamp data.
                        SBXMLAdES.TElXMLGenericTimestamp genericTimestamp = new SBXMLAdES.TElXMLGenericTimestamp(3, TimestampType);
                        genericTimestamp.CryptoProviderManager = FCryptoProviderManager;
                        genericTimestamp.TSPClients.Add(ATSPClient);
                        lastIndex = FReferences.Count - 1;
                        for (i = 0; i <= lastIndex; i++)
                            genericTimestamp.AddTimestampData(FReferences.get_ReferenceDefault(i));
                        result = genericTimestamp.Timestamp();
                        if (result != 0)
                        {
                            obj = genericTimestamp;
                            SBUtils.__Global.FreeAndNil(ref obj);
                            genericTimestamp = (SBXMLAdES.TElXMLGenericTimestamp)obj;
                            return result;
                        }
                        self.DoBeforeSaveUnsignedProperty(genericTimestamp);
                        if (Formatter != null)
                        {
                            lastChild = FQualifyingProperties.SignedProperties.SignedDataObjectProperties.XMLElement.LastChild;
                            if (lastChild != null && lastChild.NodeType == 3)
                                Formatter.InsertBefore(FQualifyingProperties.SignedProperties.SignedDataObjectProperties.XMLElement, lastChild, genericTimestamp, doc);
                            else
                                Formatter.AppendElement(FQualifyingProperties.SignedProperties.SignedDataObjectProperties.XMLElement, genericTimestamp, doc);
                        }
                        else
                            FQualifyingProperties.SignedProperties.SignedDataObjectProperties.XMLElement.AppendChild(genericTimestamp.SaveToXML(doc));
                        obj = genericTimestamp;
                        SBUtils.__Global.FreeAndNil(ref obj);
                        genericTimestamp = (SBXMLAdES.TElXMLGenericTimestamp)obj;
                        break;
                    }
            }
            // Reached only on the success path, or when no version case matched.
            SBUtils.__Global.ReleaseString(ref TimestampType);
            return result;
        }

        /// <summary>
        /// Stores AReferences in FReferences and requests one AllDataObjectsTimeStamp per queued
        /// client, in queue order. It returns the first nonzero status unless
        /// IgnoreTimestampFailure is set, in which case it always returns 0. An empty queue adds
        /// nothing and returns 0.
        /// </summary>
        protected internal int TimestampDataObjects(SBXMLSec.TElXMLReferenceList AReferences, SBXMLCore.TElXMLCustomFormatter Formatter) {
            TElXAdESSigner self = this;
            SBTSPClient.TElCustomTSPClient client;
            int lastIndex, i, status, result = 0;
            // AddSignedPropertiesTimestamp reads FReferences, so this assignment must come before
            // the loop.
            FReferences = AReferences;
            lastIndex = FAllDataObjectsTSPClients.Count - 1;
            for (i = 0; i <= lastIndex; i++)
            {
                client = FAllDataObjectsTSPClients[i] as SBTSPClient.TElCustomTSPClient;
                // A null RefURIs selects the all-data-objects timestamp type.
                status = self.AddSignedPropertiesTimestamp(client, null, Formatter);
                if (status != 0 && !FIgnoreTimestampFailure)
                    return status;
            }
            return result;
        }

        /// <summary>
        /// Runs after the signature value exists. It stores the signature parts in fields, then
        /// adds in this order: queued counter-signatures, signature timestamps, validation
        /// references, SigAndRefs and RefsOnly timestamps, validation values and archive
        /// timestamps. A failed timestamp returns its status at once unless IgnoreTimestampFailure
        /// is set. Incomplete validation data throws unless FIgnoreChainValidationErrors is set.
        /// Returns 0 when every step passes.
        /// </summary>
        protected internal int AddUnsignedObjects(SBXMLCore.TElXMLDOMElement SignedInfo, SBXMLCore.TElXMLDOMElement SignatureValue, SBXMLSec.TElXMLKeyInfo KeyInfo, SBXMLSec.TElXMLReferenceList AReferences, object AObjects, SBXMLCore.TElXMLCustomFormatter Formatter) {
            TElXAdESSigner self = this;
            int result = 0;
            int status;
            short originalForm;
            bool hasValidationData;
            bool gracePeriodAllowed;
            TSBXAdESValidity validity;

            // The signature parts go into fields before any step runs; none of the steps below
            // receives them as arguments.
            FSignedInfoElement = SignedInfo;
            FSignatureValueElement = SignatureValue;
            FKeyInfo = KeyInfo;
            FReferences = AReferences;
            FObjects = AObjects;
            // The requested form is captured before the steps below rewrite FXAdESForm, so every
            // later form test uses the caller's form. For a form that is not extended, FXAdESForm
            // becomes 4 before the reference step and 6 before the value step, yet the archive
            // test still compares against originalForm.
            originalForm = FXAdESForm;
            // Measured once, before anything is added here. If validation references or values
            // were already present, every step gated on this flag is skipped: the grace period,
            // the validation data and the default client's later timestamps. Queued clients are
            // still processed.
            hasValidationData = self.HasValidationData();
            gracePeriodAllowed = false;
            // Without the written qualifying-properties element there is nowhere to put unsigned
            // properties, so this is an error here rather than the silent 0 returned by
            // AddSignedPropertiesTimestamp.
            if (FQualifyingProperties != null ? !(FQualifyingProperties.XMLElement != null) : true)
                throw new SBXMLDefs.EElXMLAdESError(726285,"QualifyingProperties object not found (or signature is not calculated).");
            {
                int lastIndex, i;
                // The element now exists, so AddCounterSignature takes the base path instead of
                // queuing the signer again.
                lastIndex = FCounterSignatures.Count - 1;
                for (i = 0; i <= lastIndex; i++)
                    AddCounterSignature((FCounterSignatures[i] as SBXMLSig.TElXMLSigProcessor), Formatter);
            }
            // For the same reason, AddSignatureTimestamp now writes a timestamp instead of queuing
            // the client.
            if (self.TSPClient != null)
            {
                status = AddSignatureTimestamp(self.TSPClient, Formatter);
                if (status != 0 && !FIgnoreTimestampFailure)
                    return status;
            }
            {
                int lastIndex, i;
                lastIndex = FSignatureTSPClients.Count - 1;
                for (i = 0; i <= lastIndex; i++)
                {
                    status = AddSignatureTimestamp((FSignatureTSPClients[i] as SBTSPClient.TElCustomTSPClient), Formatter);
                    if (status != 0 && !FIgnoreTimestampFailure)
                        return status;
                }
            }
            // For version 4 with at least one signature timestamp and no earlier validation data,
            // the grace period is opened and timestamp validation data is added. The flag keeps
            // the next block from calling AllowGracePeriod a second time.
            if (FXAdESVersion == 4 && !hasValidationData)
            {
                if (FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SignatureTimestamps.Count > 0)
                {
                    self.AllowGracePeriod();
                    gracePeriodAllowed = true;
                    self.AddTimestampValidationData();
                }
            }
            // When XAdESFormGreaterOrEqual(originalForm, 5) holds, FXAdESForm is set to 11 for
            // extended forms and 4 otherwise before the references are collected. Any validity
            // other than 2 throws unless chain validation errors are ignored.
            if (SBXMLAdES.__Global.XAdESFormGreaterOrEqual(originalForm, 5) && !hasValidationData)
            {
                if (!gracePeriodAllowed)
                    self.AllowGracePeriod();
                if (SBXMLAdES.__Global.IsExtendedXAdESForm(originalForm))
                    FXAdESForm = 11;
                else
                    FXAdESForm = 4;
                validity = self.AddValidationDataRefs();
                if ((int)validity != 2 && !FIgnoreChainValidationErrors)
                    throw new SBXMLDefs.EElXMLAdESError(726286,"Collected validation information is not complete");
            }
            // The default client adds a SigAndRefs timestamp only when
            // XAdESFormGreaterOrEqual(originalForm, 6) holds, TSPClient is set and there was no
            // earlier validation data. The queued SigAndRefs clients below run whatever the form
            // is.
            if ((SBXMLAdES.__Global.XAdESFormGreaterOrEqual(originalForm, 6)) && self.TSPClient != null && !hasValidationData)
            {
                status = AddSigAndRefsTimestamp(self.TSPClient, Formatter);
                if (status != 0 && !FIgnoreTimestampFailure)
                    return status;
            }
            {
                int lastIndex, i;
                lastIndex = FSigAndRefsTSPClients.Count - 1;
                for (i = 0; i <= lastIndex; i++)
                {
                    status = AddSigAndRefsTimestamp((FSigAndRefsTSPClients[i] as SBTSPClient.TElCustomTSPClient), Formatter);
                    if (status != 0 && !FIgnoreTimestampFailure)
                        return status;
                }
            }
            // RefsOnly uses the same condition as SigAndRefs and runs after every SigAndRefs
            // timestamp, queued ones included.
            if (SBXMLAdES.__Global.XAdESFormGreaterOrEqual(originalForm, 6) && self.TSPClient != null && !hasValidationData)
            {
                status = AddRefsOnlyTimestamp(self.TSPClient, Formatter);
                if (status != 0 && !FIgnoreTimestampFailure)
                    return status;
            }
            {
                int lastIndex, i;
                lastIndex = FRefsOnlyTSPClients.Count - 1;
                for (i = 0; i <= lastIndex; i++)
                {
                    status = AddRefsOnlyTimestamp((FRefsOnlyTSPClients[i] as SBTSPClient.TElCustomTSPClient), Formatter);
                    if (status != 0 && !FIgnoreTimestampFailure)
                        return status;
                }
            }
            // When XAdESFormGreaterOrEqual(originalForm, 7) holds, FXAdESForm is set to 13 for
            // extended forms and 6 otherwise before the values are collected. The same validity
            // rule applies as in the reference step.
            if (SBXMLAdES.__Global.XAdESFormGreaterOrEqual(originalForm, 7) && !hasValidationData)
            {
                if (SBXMLAdES.__Global.IsExtendedXAdESForm(originalForm))
                    FXAdESForm = 13;
                else
                    FXAdESForm = 6;
                validity = self.AddValidationDataValues();
                if ((int)validity != 2 && !FIgnoreChainValidationErrors)
                    throw new SBXMLDefs.EElXMLAdESError(726286,"Collected validation information is not complete");
            }
            // An exact match, not a range test: only an originalForm of 8 or 16 asks the default
            // client for an archive timestamp.
            if ((originalForm == 8 || originalForm == 16) && self.TSPClient != null && !hasValidationData)
            {
                status = AddArchiveTimestamp(self.TSPClient, Formatter);
                if (status != 0 && !FIgnoreTimestampFailure)
                    return status;
            }
            {
                int lastIndex, i;
                lastIndex = FArchiveTSPClients.Count - 1;
                for (i = 0; i <= lastIndex; i++)
                {
                    status = AddArchiveTimestamp((FArchiveTSPClients[i] as SBTSPClient.TElCustomTSPClient), Formatter);
                    if (status != 0 && !FIgnoreTimestampFailure)
                        return status;
                }
            }
            return result;
        }
        /// <summary>
        /// Replacing the storage frees the previous one only if this signer owned it. The new
        /// storage is always marked as not owned, so to hand over ownership set
        /// OwnSigningCertificates to true after assigning. Assigning the current storage again
        /// changes nothing, ownership included.
        /// </summary>
        protected internal void SetSigningCertificates(SBCustomCertStorage.TElCustomCertStorage Value) {
            object obj;
            if (FSigningCertificates != Value)
            {
                if (FOwnSigningCertificates)
                {
                    obj = FSigningCertificates;
                    SBUtils.__Global.FreeAndNil(ref obj);
                    FSigningCertificates = (SBCustomCertStorage.TElCustomCertStorage) obj;
                }
                FOwnSigningCertificates = false;
                FSigningCertificates = Value;
            }
        }
        /// <summary>
        /// A newly assigned non-null client raises the form: 1, 2 or 3 become 4, and 9 or 10 become
        /// 11; for example form 2 ends as 4. Assigning null, or the same client again, leaves the
        /// form as it is.
        /// </summary>
        protected internal void SetTSPClient(SBTSPClient.TElCustomTSPClient Value) 
        { 
            if (FTSPClient != Value) 
            { 
                FTSPClient = Value;
                if (FTSPClient != null && (FXAdESForm == 1 || FXAdESForm == 2 || FXAdESForm == 3))
                    FXAdESForm = 4;
                if (FTSPClient != null && (FXAdESForm == 9 || FXAdESForm == 10))
                    FXAdESForm = 11;
            } 
        }
        /// <summary>
        /// Rejects form 1 unless the version is 1, forms 2 and 3 under version 1, and any form
        /// accepted by IsExtendedXAdESForm under versions 1 and 2. For example, version 1 with form
        /// 2 throws, while version 3 with form 2 is stored. A form that passes is stored unchanged.
        /// </summary>
        protected internal void SetXAdESForm(short Value)
        {
            if ((Value == 1 && FXAdESVersion != 1)||((Value == 2 || Value == 3) && FXAdESVersion == 1))
            {
                throw new SBXMLDefs.EElXMLAdESError(726280, "XAdES form not supported by this XAdES version.");
            }
            if ((FXAdESVersion == 1 || FXAdESVersion == 2) && (SBXMLAdES.__Global.IsExtendedXAdESForm(Value)))
            {
                throw new SBXMLDefs.EElXMLAdESError(726280, "XAdES form not supported by this XAdES version.");
            }
            FXAdESForm = Value;
        }

        /// <summary>
        /// The version is stored as given, and the form is then adjusted to fit it instead of
        /// throwing. Form 1 under another version becomes 3; versions 1 and 2 map the form through
        /// XAdESFormToStandardForm; forms 2 and 3 under version 1 fall back to 1. Example: setting
        /// version 3 while the form is 1 turns the form into 3, and no later rule applies.
        /// </summary>
        protected internal void SetXAdESVersion(short Value)
        {
            FXAdESVersion = Value;
            if (FXAdESForm == 1 && FXAdESVersion != 1)
                FXAdESForm = 3;
            if (FXAdESVersion == 1 || FXAdESVersion == 2)
                FXAdESForm = SBXMLAdES.__Global.XAdESFormToStandardForm(FXAdESForm);
            if ((FXAdESForm == 2 || FXAdESForm == 3) && FXAdESVersion == 1)
                FXAdESForm = 1;
        }

        /// <summary>
        /// Same ownership rule as SetSigningCertificates: a previously owned object is freed and
        /// the new one is not owned. Within this class only Generate makes the signer own its
        /// qualifying properties.
        /// </summary>
        protected internal void SetQualifyingProperties(SBXMLAdES.TElXMLQualifyingProperties Value) {
            object obj;
            if (Value == FQualifyingProperties)
                return;
            if (FOwnQualifyingProperties)
            {
                obj = FQualifyingProperties;
                SBUtils.__Global.FreeAndNil(ref obj);
                FQualifyingProperties = (SBXMLAdES.TElXMLQualifyingProperties) obj;
            }
            FOwnQualifyingProperties = false;
            FQualifyingProperties = Value;
        }

        public TElXAdESSigner() : this(null) {
        }
        /// <summary>
        /// Creates the configuration objects that Destroy frees, with version argument 1 for the
        /// original role and place and 3 for the V2 ones. Version, form and both digest methods all
        /// start at 1.
        /// </summary>
        public TElXAdESSigner(System.ComponentModel.Component AOwner) {
            FPolicyId = new SBXMLAdES.TElXMLSignaturePolicyId(1);
            FProductionPlace = new SBXMLAdES.TElXMLSignatureProductionPlace(1);
            FProductionPlaceV2 = new SBXMLAdES.TElXMLSignatureProductionPlaceV2(3);
            FSignerRole = new SBXMLAdES.TElXMLSignerRole(1);
            FSignerRoleV2 = new SBXMLAdES.TElXMLSignerRoleV2(3);
            FQualifyingPropertiesReferences = new SBXMLAdES.TElXMLQualifyingPropertiesReferenceList();
            FXAdESVersion = 1;
            FXAdESForm = 1;
            FCounterSignatures = new System.Collections.ArrayList();
            FAllDataObjectsTSPClients = new System.Collections.ArrayList();
            FSignatureTSPClients = new System.Collections.ArrayList();
            FRefsOnlyTSPClients = new System.Collections.ArrayList();
            FSigAndRefsTSPClients = new System.Collections.ArrayList();
            FArchiveTSPClients = new System.Collections.ArrayList();
            FSigningCertificatesDigestMethod = 1;
            FSigPropReferenceDigestMethod = 1;
        }

        /// <summary>
        /// Frees the six queue lists and the six configuration objects made by the constructor,
        /// then calls the base Destroy.
        /// </summary>
        public override void Destroy() {
            object obj;
            obj = FCounterSignatures;
            SBUtils.__Global.FreeAndNil(ref obj);
            FCounterSignatures = (System.Collections.ArrayList) obj;
            obj = FAllDataObjectsTSPClients;
            SBUtils.__Global.FreeAndNil(ref obj);
            FAllDataObjectsTSPClients = (System.Collections.ArrayList) obj;
            obj = FSignatureTSPClients;
            SBUtils.__Global.FreeAndNil(ref obj);
            FSignatureTSPClients = (System.Collections.ArrayList) obj;
            obj = FRefsOnlyTSPClients;
            SBUtils.__Global.FreeAndNil(ref obj);
            FRefsOnlyTSPClients = (System.Collections.ArrayList) obj;
            obj = FSigAndRefsTSPClients;
            SBUtils.__Global.FreeAndNil(ref obj);
            FSigAndRefsTSPClients = (System.Collections.ArrayList) obj;
            obj = FArchiveTSPClients;
            SBUtils.__Global.FreeAndNil(ref obj);
            FArchiveTSPClients = (System.Collections.ArrayList) obj;
            obj = FPolicyId;
            SBUtils.__Global.FreeAndNil(ref obj);
            FPolicyId = (SBXMLAdES.TElXMLSignaturePolicyId) obj;
            obj = FProductionPlace;
            SBUtils.__Global.FreeAndNil(ref obj);
            FProductionPlace = (SBXMLAdES.TElXMLSignatureProductionPlace) obj;
            obj = FProductionPlaceV2;
            SBUtils.__Global.FreeAndNil(ref obj);
            FProductionPlaceV2 = (SBXMLAdES.TElXMLSignatureProductionPlaceV2) obj;
            obj = FSignerRole;
            SBUtils.__Global.FreeAndNil(ref obj);
            FSignerRole = (SBXMLAdES.TElXMLSignerRole) obj;
            obj = FSignerRoleV2;
            SBUtils.__Global.FreeAndNil(ref obj);
            FSignerRoleV2 = (SBXMLAdES.TElXMLSignerRoleV2) obj;
            obj = FQualifyingPropertiesReferences;
            SBUtils.__Global.FreeAndNil(ref obj);
            FQualifyingPropertiesReferences = (SBXMLAdES.TElXMLQualifyingPropertiesReferenceList) obj;
            base.Destroy();
        }

        /// <summary>
        /// Resets the configuration to its defaults and drops the qualifying properties and signing
        /// certificates, freeing each one only if it was owned. Form, version, TSPClient,
        /// IgnoreTimestampFailure, the queued timestamp clients and the counter-signatures are left
        /// untouched.
        /// </summary>
        public void Clear() {
            object obj;
            FIncluded = 0;
            FXAdESOptions = 0;
            // MinValue marks the signing time as unset, which Generate checks for.
            FSigningTime = System.DateTime.MinValue;
            FPolicyId.Clear();
            FProductionPlace.Clear();
            FProductionPlaceV2.Clear();
            FSignerRole.Clear();
            FSignerRoleV2.Clear();
            if (FOwnQualifyingProperties)
            {
                obj = FQualifyingProperties;
                SBUtils.__Global.FreeAndNil(ref obj);
                FQualifyingProperties = (SBXMLAdES.TElXMLQualifyingProperties) obj;
            }
            else
                FQualifyingProperties = null;
            FOwnQualifyingProperties = false;
            FQualifyingPropertiesReferences.Clear();
            if (FOwnSigningCertificates)
            {
                obj = FSigningCertificates;
                SBUtils.__Global.FreeAndNil(ref obj);
                FSigningCertificates = (SBCustomCertStorage.TElCustomCertStorage) obj;
            }
            else
                FSigningCertificates = null;
            FOwnSigningCertificates = false;
            FSigningCertificatesDigestMethod = 1;
            FSigPropReferenceDigestMethod = 1; 
        }

        /// <summary>
        /// Throws away any existing qualifying properties, freeing them only if owned, and creates
        /// a new owned object for the current version. It then copies the configuration into the
        /// new object's signed signature properties. QualifyingPropertiesReferences is emptied
        /// first.
        /// </summary>
        public void Generate() {
            object obj;
            int lastIndex, i;
            FQualifyingPropertiesReferences.Clear();
            if (FOwnQualifyingProperties)
            {
                obj = FQualifyingProperties;
                SBUtils.__Global.FreeAndNil(ref obj);
                FQualifyingProperties = (SBXMLAdES.TElXMLQualifyingProperties) obj;
            }
            else
                FQualifyingProperties = null;
            FQualifyingProperties = new SBXMLAdES.TElXMLQualifyingProperties(FXAdESVersion);
            FOwnQualifyingProperties = true;
            FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.XAdESForm = FXAdESForm;
            var signedSignatureProperties = FQualifyingProperties.SignedProperties.SignedSignatureProperties;
            // An explicit signing time wins. Otherwise only version 1 gets the current UTC time,
            // and other versions get no value from here.
            if (!SBUtils.__Global.DateTimeEquals(FSigningTime, System.DateTime.MinValue))
                signedSignatureProperties.SignedTimeUTC = FSigningTime;
            else
            {
                if (FXAdESVersion == 1)
                    signedSignatureProperties.SignedTimeUTC = SBUtils.__Global.UTCNow();
            }
            // FIncluded is a bit set: 1 selects the signer role, 2 the production place, 4 signer
            // role V2 and 8 production place V2. For example, 10 (2 + 8) copies both production
            // places and clears both roles.
            if ((2 & FIncluded) > 0)
                signedSignatureProperties.SignatureProductionPlace.Assign(FProductionPlace);
            else
                signedSignatureProperties.SignatureProductionPlace.Clear();
            if ((8 & FIncluded) > 0)
                signedSignatureProperties.SignatureProductionPlaceV2.Assign(FProductionPlaceV2);
            else
                signedSignatureProperties.SignatureProductionPlaceV2.Clear();
            if ((1 & FIncluded) > 0)
                signedSignatureProperties.SignerRole.Assign(FSignerRole);
            else
                signedSignatureProperties.SignerRole.Clear();
            if ((4 & FIncluded) > 0)
                signedSignatureProperties.SignerRoleV2.Assign(FSignerRoleV2);
            else
                signedSignatureProperties.SignerRoleV2.Clear();
            // With no policy ID, the policy is marked implied when the version is 1 and the form
            // is not 3, or when the form is 10 under any version, because && binds tighter than
            // ||. Other cases leave the new object's default.
            if (FPolicyId.IsEmpty())
            {
                if (FXAdESVersion == 1 && FXAdESForm != 3 || FXAdESForm == 10)
                    signedSignatureProperties.SignaturePolicyIdentifier.SignaturePolicyImplied = true;
            }
            else
            {
                signedSignatureProperties.SignaturePolicyIdentifier.SignaturePolicyImplied = false;
                signedSignatureProperties.SignaturePolicyIdentifier.SignaturePolicyId.Assign(FPolicyId);
            }
            // Only the version 1 certificate list is cleared here, before either list is filled
            // below.
            signedSignatureProperties.SigningCertificate.Clear();
            // Extended forms list the certificates in SigningCertificateV2, other forms in
            // SigningCertificate, which also receives bit 1 of FXAdESOptions as a flag. A null
            // storage adds no certificates.
            if (FSigningCertificates != null)
            {
                if (SBXMLAdES.__Global.IsExtendedXAdESForm(FXAdESForm))
                {
                    lastIndex = FSigningCertificates.Count - 1;
                    for (i = 0; i <= lastIndex; i++)
                        signedSignatureProperties.SigningCertificateV2.AddCertificate(FSigningCertificates[i], FSigningCertificatesDigestMethod, FXAdESVersion);
                }
                else
                {
                    lastIndex = FSigningCertificates.Count - 1;
                    for (i = 0; i <= lastIndex; i++)
                        signedSignatureProperties.SigningCertificate.AddCertificate(FSigningCertificates[i], FSigningCertificatesDigestMethod, (1 & FXAdESOptions) == 1, FXAdESVersion);
                }
            }
        }

        /// <summary>
        /// Assigns the field directly instead of using the XAdESForm setter, so the version checks
        /// there are not applied before generating.
        /// </summary>
        public void Generate(short AXAdESForm) {
            TElXAdESSigner self = this;
            FXAdESForm = AXAdESForm;
            self.Generate();
        }
        /// <summary>
        /// Only SBXMLSig.TElXMLSigner instances are accepted. Before signing the signer is queued
        /// for AddUnsignedObjects; afterwards it goes straight to the base implementation with the
        /// given formatter.
        /// </summary>
        public override void AddCounterSignature(SBXMLSec.TElXMLProcessor Signer, SBXMLCore.TElXMLCustomFormatter Formatter) {
            if (!(Signer is SBXMLSig.TElXMLSigner))
                throw new SBXMLDefs.EElXMLAdESError(726287,"Signer processor expected");
            if (FQualifyingProperties != null ? !(FQualifyingProperties.XMLElement != null) : true)
                FCounterSignatures.Add(Signer);
            else
                base.AddCounterSignature(Signer, Formatter);
        }
        /// <summary>
        /// Data-object timestamps are written into the signed properties, so they can only be
        /// queued before signing and this call throws afterwards. TimestampDataObjects consumes the
        /// queue.
        /// </summary>
        public void AddAllDataObjectsTimestamp(SBTSPClient.TElCustomTSPClient ATSPClient) {
            if (FQualifyingProperties != null ? !(FQualifyingProperties.XMLElement != null) : true)
                FAllDataObjectsTSPClients.Add(ATSPClient);
            else
                throw new SBXMLDefs.EElXMLAdESError(726293,"Cannot add AllDataObjectsTimeStamp to the signed xml document");
        }

        /// <summary>
        /// Queue-or-apply pattern shared by the next two methods. Before signing the client is
        /// queued and 0 returned; afterwards an unsigned-properties timestamp with kind argument 1
        /// is written and its status returned.
        /// </summary>
        public override int AddSignatureTimestamp(SBTSPClient.TElCustomTSPClient ATSPClient, SBXMLCore.TElXMLCustomFormatter Formatter) { 
            TElXAdESSigner self = this;
            int result;
            result = 0;
            if (FQualifyingProperties != null ? !(FQualifyingProperties.XMLElement != null) : true)
                FSignatureTSPClients.Add(ATSPClient);
            else
                result = self.AddUnsignedPropertiesTimestamp(ATSPClient, 1, Formatter);
            return result;
        }
        /// <summary>
        /// Same pattern as AddSignatureTimestamp, with kind argument 2.
        /// </summary>
        public override int AddRefsOnlyTimestamp(SBTSPClient.TElCustomTSPClient ATSPClient, SBXMLCore.TElXMLCustomFormatter Formatter) { 
            TElXAdESSigner self = this;
            int result;
            result = 0;
            if (FQualifyingProperties != null ? !(FQualifyingProperties.XMLElement != null) : true)
                FRefsOnlyTSPClients.Add(ATSPClient);
            else
                result = self.AddUnsignedPropertiesTimestamp(ATSPClient, 2, Formatter);
            return result;
        }
        /// <summary>
        /// Same pattern as AddSignatureTimestamp, with kind argument 3.
        /// </summary>
        public override int AddSigAndRefsTimestamp(SBTSPClient.TElCustomTSPClient ATSPClient, SBXMLCore.TElXMLCustomFormatter Formatter) { 
            TElXAdESSigner self = this;
            int result;
            result = 0;
            if (FQualifyingProperties != null ? !(FQualifyingProperties.XMLElement != null) : true)
                FSigAndRefsTSPClients.Add(ATSPClient);
            else
                result = self.AddUnsignedPropertiesTimestamp(ATSPClient, 3, Formatter);
            return result;
        }
        /// <summary>
        /// Can only queue. Once signing is complete the call throws, and the message points to the
        /// verifier class instead.
        /// </summary>
        public override int AddArchiveTimestamp(SBTSPClient.TElCustomTSPClient ATSPClient, SBXMLCore.TElXMLCustomFormatter Formatter) {
            int result;
            result = 0;
            if (FQualifyingProperties != null ? !(FQualifyingProperties.XMLElement != null) : true)
                FArchiveTSPClients.Add(ATSPClient);
            else {
                throw new SBXMLDefs.EElXMLAdESError(726294,"Add ArchiveTimestamp not supported after signing completion. Use TElXAdESVerifier.AddArchiveTimestamp() method.");
            }
            return result;
        }
        /// <summary>
        /// Destroy frees whatever object this field holds, so an object assigned here is freed with
        /// the signer and the one it replaces is not; the four properties that follow behave the
        /// same way.
        /// </summary>
        public SBXMLAdES.TElXMLSignaturePolicyId PolicyId { get  { return FPolicyId; }  set  { FPolicyId = value; }  }

        public SBXMLAdES.TElXMLSignatureProductionPlace ProductionPlace { get  { return FProductionPlace; }  set  { FProductionPlace = value; }  }

        public SBXMLAdES.TElXMLSignatureProductionPlaceV2 ProductionPlaceV2 { get  { return FProductionPlaceV2; }  set  { FProductionPlaceV2 = value; }  }

        public SBXMLAdES.TElXMLSignerRole SignerRole { get  { return FSignerRole; }  set  { FSignerRole = value; }  }

        public SBXMLAdES.TElXMLSignerRoleV2 SignerRoleV2 { get  { return FSignerRoleV2; }  set  { FSignerRoleV2 = value; }  }

        /// <summary>
        /// Goes through SetQualifyingProperties, so the assigned object is not owned by the signer.
        /// </summary>
        public SBXMLAdES.TElXMLQualifyingProperties QualifyingProperties { get  { return FQualifyingProperties; }  set  { TElXAdESSigner self = this; self.SetQualifyingProperties(value); }  }

        /// <summary>
        /// Read-only; Clear and Generate empty this list.
        /// </summary>
        public SBXMLAdES.TElXMLQualifyingPropertiesReferenceList QualifyingPropertiesReferences { get  { return FQualifyingPropertiesReferences; }  }

        /// <summary>
        /// Set this after SigningCertificates, because assigning a storage resets ownership to
        /// false.
        /// </summary>
        public bool OwnSigningCertificates { get  { return FOwnSigningCertificates; }  set  { FOwnSigningCertificates = value; }  }

        public SBCustomCertStorage.TElCustomCertStorage SigningCertificates { get  { return FSigningCertificates; }  set  { TElXAdESSigner self = this; self.SetSigningCertificates(value); }  }

        public System.DateTime SigningTime { get  { return FSigningTime; }  set  { FSigningTime = value; }  }

        public short SigningCertificatesDigestMethod { get  { return FSigningCertificatesDigestMethod; }  set  { FSigningCertificatesDigestMethod = value; }  }

        public short SignedPropertiesReferenceDigestMethod { get  { return FSigPropReferenceDigestMethod; }  set  { FSigPropReferenceDigestMethod = value; }  }

        /// <summary>
        /// Only bits 1, 2, 4 and 8 are read, all of them by Generate.
        /// </summary>
        public int Included { get  { return FIncluded; }  set  { FIncluded = value; }  }

        // Summary:
        //     The SBTSPClient.TElCustomTSPClient used when creating a timestamp on
        //     completion of the signing process (while creating XAdES-T or greater).
        public SBTSPClient.TElCustomTSPClient TSPClient { get { return FTSPClient; } set { TElXAdESSigner self = this; self.SetTSPClient(value); } }

        /// <summary>
        /// Applies to the default TSPClient and to every queued client, in both
        /// TimestampDataObjects and AddUnsignedObjects.
        /// </summary>
        public bool IgnoreTimestampFailure { get  { return FIgnoreTimestampFailure; }  set  { FIgnoreTimestampFailure = value; }  }

        /// <summary>
        /// Checked against the current version; set XAdESVersion first, because that setter may
        /// rewrite the form.
        /// </summary>
        public short XAdESForm { get  { return FXAdESForm; }  set  { TElXAdESSigner self = this; self.SetXAdESForm(value); }  }

        /// <summary>
        /// Not range-checked, and it can change XAdESForm as a side effect.
        /// </summary>
        public short XAdESVersion { get  { return FXAdESVersion; }  set  { TElXAdESSigner self = this; self.SetXAdESVersion(value); }  }
        /// <summary>
        /// True when any certificate or revocation references or values are present. Attribute
        /// references count only for versions other than 1, and attribute authority certificate
        /// values and attribute revocation values only from version 3. It reads
        /// FQualifyingProperties without a null check, so that field must be set before the call.
        /// </summary>
        private bool HasValidationData() {
            SBXMLAdES.TElXMLUnsignedSignatureProperties properties;
            properties = FQualifyingProperties.UnsignedProperties.UnsignedSignatureProperties;
            return (!properties.CompleteCertificateRefs.IsEmpty() || !properties.CompleteRevocationRefs.IsEmpty()
                || (FXAdESVersion != 1 && !properties.AttributeCertificateRefs.IsEmpty()) || (FXAdESVersion != 1 && !properties.AttributeRevocationRefs.IsEmpty())
                || !properties.CertificateValues.IsEmpty() || !properties.RevocationValues.IsEmpty() || (FXAdESVersion >= 3 && !properties.AttrAuthoritiesCertValues.IsEmpty()) || (FXAdESVersion >= 3 && !properties.AttributeRevocationValues.IsEmpty()));
        }
    }
}
