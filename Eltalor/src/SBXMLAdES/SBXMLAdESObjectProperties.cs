/*
 * Models two XAdES containers. The first holds signed data-object properties: lists of commitment
 * type indications, data object formats, and the two kinds of data-object timestamps, plus an
 * optional Id. The second is an unsigned data-object property that adds only a default element
 * name to its any-type base. LoadFromXML fills the signed container by clearing it and then
 * walking the element's children in document order, and SaveToXML writes those children back
 * grouped by kind in a fixed order. The version given at construction chooses the timestamp list
 * class and decides whether the Id attribute is read. Each class has a MetaClass singleton whose
 * @new overloads forward to the matching constructor, and GetMetaClass returns that singleton.
 */
using SBStrUtils;
using SBUtils;
using SBXMLSec;

namespace SBXMLAdES
{
    /// <summary>
    /// Owns its four lists: Clear empties them in place and Destroy frees them.
    /// </summary>
    internal class TElXMLSignedDataObjectProperties : TElXMLAdESElement
    {
        protected SBXMLAdES.TElXMLCommitmentTypeIndicationList FCommitmentTypeIndications;
        protected SBXMLAdES.TElXMLDataObjectFormatList FDataObjectFormats;
        /// <summary>
        /// The concrete list class depends on the version. For any version outside 1 to 4 both
        /// timestamp lists stay null, which is why Clear, IsEmpty and SaveToXML test them for null
        /// before use.
        /// </summary>
        protected SBXMLAdES.TElXMLCustomTimestampList FAllDataObjectsTimestamps;
        protected SBXMLAdES.TElXMLCustomTimestampList FIndividualDataObjectsTimestamps;
        /// <summary>
        /// Optional Id attribute; a null or empty value means SaveToXML writes no Id.
        /// </summary>
        protected string FID;
        protected void SetID(string Value)
        {
            FID = Value;
        }

        /// <summary>
        /// Defaults the element name to SignedDataObjectProperties and the v1.4.1 flag to false.
        /// </summary>
        public TElXMLSignedDataObjectProperties(short AVersion)
            : this(AVersion, "SignedDataObjectProperties", false)
        {
        }

        public TElXMLSignedDataObjectProperties(short AVersion, string AName)
            : this(AVersion, AName, false)
        {
        }

        public TElXMLSignedDataObjectProperties(short AVersion, string AName, bool SupportedV141)
            : base(AVersion, AName, SupportedV141)
        {
            // These two lists are created before the version switch, so they exist for every
            // version, and Clear, IsEmpty and SaveToXML use them without a null test.
            FCommitmentTypeIndications = new TElXMLCommitmentTypeIndicationList();
            FDataObjectFormats = new TElXMLDataObjectFormatList();

            // Version 1 gets TElXMLTimestampList, version 2 the v1_2_2 list, and versions 3 and 4
            // the generic list. For example, AVersion 5 matches no case and leaves both timestamp
            // fields null.
            switch (AVersion)
            {
                case 1:
                    FAllDataObjectsTimestamps = new TElXMLTimestampList();
                    FIndividualDataObjectsTimestamps = new TElXMLTimestampList();
                    break;
                case 2:
                    FAllDataObjectsTimestamps = new TElXMLTimestampList_v1_2_2();
                    FIndividualDataObjectsTimestamps = new TElXMLTimestampList_v1_2_2();
                    break;
                case 3:
                case 4:
                    FAllDataObjectsTimestamps = new TElXMLGenericTimestampList();
                    FIndividualDataObjectsTimestamps = new TElXMLGenericTimestampList();
                    break;
            }

            FID = SBXMLDefs.__Global.EmptyXMLString;
        }

        /// <summary>
        /// Each field goes through a temporary object variable because a ref argument must match
        /// the parameter type exactly; the result is then cast back into the field. base.Destroy
        /// runs after the owned lists are released.
        /// </summary>
        public override void Destroy()
        {
            object tmp = FCommitmentTypeIndications;
            SBUtils.__Global.FreeAndNil(ref tmp);
            FCommitmentTypeIndications = (TElXMLCommitmentTypeIndicationList)tmp;
            tmp = FDataObjectFormats;
            SBUtils.__Global.FreeAndNil(ref tmp);
            FDataObjectFormats = (TElXMLDataObjectFormatList)tmp;
            tmp = FAllDataObjectsTimestamps;
            SBUtils.__Global.FreeAndNil(ref tmp);
            FAllDataObjectsTimestamps = (TElXMLCustomTimestampList)tmp;
            tmp = FIndividualDataObjectsTimestamps;
            SBUtils.__Global.FreeAndNil(ref tmp);
            FIndividualDataObjectsTimestamps = (TElXMLCustomTimestampList)tmp;
            SBUtils.__Global.ReleaseString(ref FID);
            base.Destroy();
        }

        /// <summary>
        /// The lists are emptied rather than freed, so list references that callers got from the
        /// properties stay usable after a Clear.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            FID = SBXMLDefs.__Global.EmptyXMLString;
            FCommitmentTypeIndications.Clear();
            FDataObjectFormats.Clear();

            if (FAllDataObjectsTimestamps != null) FAllDataObjectsTimestamps.Clear();
            if (FIndividualDataObjectsTimestamps != null) FIndividualDataObjectsTimestamps.Clear();
        }

        /// <summary>
        /// True only when there are no indications and no formats, the Id is null or empty, and
        /// each timestamp list is either absent or empty. For example, one DataObjectFormat and
        /// nothing else gives false.
        /// </summary>
        public override bool IsEmpty()
        {
            return (FCommitmentTypeIndications.Count == 0) && (FID == null || FID.Length == 0) && FDataObjectFormats.Count == 0 &&
              (FAllDataObjectsTimestamps != null ? FAllDataObjectsTimestamps.Count == 0 : true) &&
              (FIndividualDataObjectsTimestamps != null ? FIndividualDataObjectsTimestamps.Count == 0 : true);
        }

        /// <summary>
        /// Clear runs first, so loading replaces earlier content instead of merging with it.
        /// Because it runs before the null check, a null Element leaves the object emptied and then
        /// throws 725003.
        /// </summary>
        public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
        {
            string NodeName = null;
            Clear();

            if (Element == null)
                throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");

            // The local name is compared case-insensitively with FName, but the namespace must
            // match exactly; either mismatch throws 725009.
            if ((Element is SBXMLCore.TElXMLDOMElement && SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName)) ||
              (Element.NamespaceURI != FNamespaceURI))
                throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");

            FXMLElement = Element;

            // Version 1 never takes an Id from the element; every other version reads the Id
            // attribute.
            if (FVersion == 1)
                FID = "";
            else
                FID = Element["Id"];

            try
            {
                // Only nodes of type 1 (DOM elements) are handled, so text, whitespace and comment
                // nodes are skipped. Any element other than the four expected names throws 725009
                // and stops the load, and children read before it stay in their lists.
                SBXMLCore.TElXMLDOMNode Node = Element.FirstChild;
                while (Node != null)
                {
                    if (Node.NodeType == 1)
                    {
                        NodeName = SBStrUtils.__Global.LowerCase(Node.LocalName);
                        if (NodeName == "commitmenttypeindication")
                        {
                            // The child is added to the list only after it loads. If LoadFromXML
                            // throws, the half-built object is freed and the exception is
                            // rethrown, so it neither leaks nor ends up in the list.
                            TElXMLCommitmentTypeIndication Indication = new TElXMLCommitmentTypeIndication(FVersion);
                            try
                            {
                                Indication.LoadFromXML(Node as SBXMLCore.TElXMLDOMElement);
                                FCommitmentTypeIndications.Add(Indication);
                            }
                            catch
                            {
                                object tmp = Indication;
                                SBUtils.__Global.FreeAndNil(ref tmp);
                                throw;
                            }
                        }
                        else if (NodeName == "dataobjectformat")
                        {
                            TElXMLDataObjectFormat Format = new TElXMLDataObjectFormat(FVersion);
                            try
                            {
                                Format.LoadFromXML(Node as SBXMLCore.TElXMLDOMElement);
                                FDataObjectFormats.Add(Format);
                            }
                            catch
                            {
                                object tmp = Format;
                                SBUtils.__Global.FreeAndNil(ref tmp);
                                throw;
                            }
                        }
                        else if (NodeName == "alldataobjectstimestamp")
                        {
                            // Passes the target list, the version and the canonical element name
                            // to LoadTimestamp; for versions outside 1 to 4 the list passed is
                            // null.
                            SBXMLAdES.__Global.LoadTimestamp(FAllDataObjectsTimestamps, Node as SBXMLCore.TElXMLDOMElement,
                                FVersion, "AllDataObjectsTimeStamp");
                        }
                        else if (NodeName == "individualdataobjectstimestamp")
                        {
                            SBXMLAdES.__Global.LoadTimestamp(FIndividualDataObjectsTimestamps, Node as SBXMLCore.TElXMLDOMElement,
                                FVersion, "IndividualDataObjectsTimeStamp");
                        }
                        else
                            throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
                    }

                    Node = Node.NextSibling;
                }
            }
            finally
            {
                // NodeName is released whether the loop finishes or throws.
                SBUtils.__Global.ReleaseString(ref NodeName);
            }
        }

        /// <summary>
        /// Creates a new element and records it in FXMLElement. Children are written as formats,
        /// then commitment indications, then all-objects timestamps, then individual timestamps,
        /// whatever order they were loaded in. With a Formatter, each child goes through
        /// AppendElement so the formatter controls the layout; without one, the child's own
        /// SaveToXML result is appended directly.
        /// </summary>
        public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
        {
            if (Document == null)
                throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");

            SBXMLCore.TElXMLDOMElement Result = Document.CreateElementNS(FNamespaceURI, FName);
            FXMLElement = Result;

            if (FID != null && FID.Length > 0)
                Result["Id"] = FID;

            for (int i = 0; i <= FDataObjectFormats.Count - 1; i ++)
            {
                if (Formatter != null)
                    Formatter.AppendElement(Result, FDataObjectFormats[i], Document);
                else
                {
                    SBXMLCore.TElXMLDOMElement Element = FDataObjectFormats[i].SaveToXML(Document);
                    Result.AppendChild(Element);
                }
            }

            for (int i = 0; i <= FCommitmentTypeIndications.Count - 1; i ++)
            {
                if (Formatter != null)
                    Formatter.AppendElement(Result, FCommitmentTypeIndications[i], Document);
                else
                {
                    SBXMLCore.TElXMLDOMElement Element = FCommitmentTypeIndications[i].SaveToXML(Document);
                    Result.AppendChild(Element);
                }
            }

            if (FAllDataObjectsTimestamps != null)
            {
                for (int i = 0; i <= FAllDataObjectsTimestamps.Count - 1; i ++)
                {
                    // Sets the timestamp's element name to the canonical spelling before saving,
                    // so the output name does not depend on how the timestamp was created or
                    // loaded.
                    FAllDataObjectsTimestamps[i].FName = "AllDataObjectsTimeStamp";
                    if (Formatter != null)
                        Formatter.AppendElement(Result, FAllDataObjectsTimestamps[i], Document);
                    else
                    {
                        SBXMLCore.TElXMLDOMElement Element = FAllDataObjectsTimestamps[i].SaveToXML(Document);
                        Result.AppendChild(Element);
                    }
                }
            }

            if (FIndividualDataObjectsTimestamps != null)
            {
                for (int i = 0; i <= FIndividualDataObjectsTimestamps.Count - 1; i ++)
                {
                    FIndividualDataObjectsTimestamps[i].FName = "IndividualDataObjectsTimeStamp";
                    if (Formatter != null)
                        Formatter.AppendElement(Result, FIndividualDataObjectsTimestamps[i], Document);
                    else
                    {
                        SBXMLCore.TElXMLDOMElement Element = FIndividualDataObjectsTimestamps[i].SaveToXML(Document);
                        Result.AppendChild(Element);
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Returns the owned list itself; callers add items to it directly, and it must not be used
        /// after Destroy.
        /// </summary>
        public SBXMLAdES.TElXMLDataObjectFormatList DataObjectFormats
        {
        	get { return FDataObjectFormats; }
        }

        public SBXMLAdES.TElXMLCommitmentTypeIndicationList CommitmentTypeIndications
        {
        	get { return FCommitmentTypeIndications; }
        }

        public SBXMLAdES.TElXMLCustomTimestampList AllDataObjectsTimestamps
        {
        	get { return FAllDataObjectsTimestamps; }
        }

        public SBXMLAdES.TElXMLCustomTimestampList IndividualDataObjectsTimestamps
        {
        	get { return FIndividualDataObjectsTimestamps; }
        }

        public string ID
        {
        	get { return FID; }
        	set { SetID(value); }
        }

        public new class MetaClass : TElXMLAdESElement.MetaClass
        {
            internal static readonly TElXMLSignedDataObjectProperties.MetaClass fInstance;
            static MetaClass()
            {
                fInstance = new TElXMLSignedDataObjectProperties.MetaClass();
            }

            public MetaClass()
            {
            }

            public static TElXMLSignedDataObjectProperties.MetaClass Instance
            {
                get { return fInstance; }
            }

            public override System.Type ActualType
            {
                get { return typeof(TElXMLSignedDataObjectProperties); }
            }

            public object @new(short AVersion)
            {
                return new TElXMLSignedDataObjectProperties(AVersion);
            }

            public object @new(short AVersion, string AName)
            {
                return new TElXMLSignedDataObjectProperties(AVersion, AName);
            }

            /// <summary>
            /// Overrides the base factory signature, so code that holds only a base MetaClass still
            /// builds this type.
            /// </summary>
            public override object @new(short AVersion, string AName, bool SupportedV141)
            {
                return new TElXMLSignedDataObjectProperties(AVersion, AName, SupportedV141);
            }
        }

        /// <summary>
        /// Returns the shared singleton, not a new MetaClass.
        /// </summary>
        public override SBXMLAdES.TElXMLAdESElement.MetaClass GetMetaClass()
        {
            return TElXMLSignedDataObjectProperties.MetaClass.fInstance;
        }
    }

    /// <summary>
    /// Adds only a default element name and its own MetaClass; everything else comes from
    /// TElXMLAnyType.
    /// </summary>
    internal class TElXMLUnsignedDataObjectProperty : TElXMLAnyType
    {
        public TElXMLUnsignedDataObjectProperty(short AVersion)
            : this(AVersion, "UnsignedDataObjectProperty", false)
        {
        }

        public TElXMLUnsignedDataObjectProperty(short AVersion, string AName)
            : this(AVersion, AName, false)
        {
        }

        public TElXMLUnsignedDataObjectProperty(short AVersion, string AName, bool SupportedV141)
            : base(AVersion, AName, SupportedV141)
        {
        }

        public new class MetaClass : TElXMLAnyType.MetaClass
        {
            /// <summary>
            /// Singleton used by GetMetaClass below, set once by the static constructor.
            /// </summary>
            internal static readonly TElXMLUnsignedDataObjectProperty.MetaClass fInstance;
            static MetaClass()
            {
                fInstance = new TElXMLUnsignedDataObjectProperty.MetaClass();
            }

            public MetaClass()
            {
            }

            public static TElXMLUnsignedDataObjectProperty.MetaClass Instance
            {
                get { return fInstance; }
            }

            public override System.Type ActualType
            {
                get { return typeof(TElXMLUnsignedDataObjectProperty); }
            }

            public object @new(short AVersion)
            {
                return new TElXMLUnsignedDataObjectProperty(AVersion);
            }

            public object @new(short AVersion, string AName)
            {
                return new TElXMLUnsignedDataObjectProperty(AVersion, AName);
            }

            public override object @new(short AVersion, string AName, bool SupportedV141)
            {
                return new TElXMLUnsignedDataObjectProperty(AVersion, AName, SupportedV141);
            }
        }

        public override SBXMLAdES.TElXMLAdESElement.MetaClass GetMetaClass()
        {
            return TElXMLUnsignedDataObjectProperty.MetaClass.fInstance;
        }
    }
}
