/*
 * Holds XAdES signed signature properties: signing time, signing certificate references, the
 * signature policy identifier, and optional signer role and production place, each with a V2 form
 * that is used only for versions other than 1 and 2. The policy identifier and both certificate
 * lists are created in the constructor and live until Destroy. The role and place objects are
 * created lazily by their property getters and freed again by Clear. LoadFromXML clears the
 * object, then looks up each known child by name and namespace and loads it. SaveToXML writes
 * children in a fixed order and skips empty parts, except that version 1 always writes signing
 * time, signing certificate and policy identifier.
 */
using SBStrUtils;
using SBUtils;
using SBXMLDefs;
using SBXMLSec;
using SBXMLUtils;
using SBX509;
using SBXMLCore;
using System;

namespace SBXMLAdES
{
    internal class TElXMLSignedSignatureProperties : TElXMLAdESElement
    {
        /// <summary>
        /// Created in the constructor and never replaced, so it is non-null until Destroy.
        /// </summary>
        protected SBXMLAdES.TElXMLSignaturePolicyIdentifier FSignaturePolicyIdentifier;
        protected SBXMLAdES.TElXMLCertIDList FSigningCertificate;
        protected SBXMLAdES.TElXMLCertIDListV2 FSigningCertificateV2;
        /// <summary>
        /// Signing time kept as raw XML text; SignedTimeUTC converts it on every access.
        /// </summary>
        protected string FSignedTime;
        protected SBXMLAdES.TElXMLSignerRole FSignerRole;
        protected SBXMLAdES.TElXMLSignerRoleV2 FSignerRoleV2;
        protected SBXMLAdES.TElXMLSignatureProductionPlace FSignatureProductionPlace;
        protected SBXMLAdES.TElXMLSignatureProductionPlaceV2 FSignatureProductionPlaceV2;
        protected string FID;
        /// <summary>
        /// Creates the object on first access with the current version, so the property never
        /// returns null. SaveToXML, Clear and IsEmpty read the field instead, so those calls never
        /// create an object.
        /// </summary>
        protected TElXMLSignatureProductionPlace GetSignatureProductionPlace()
        {
            if (FSignatureProductionPlace == null)
                FSignatureProductionPlace = new TElXMLSignatureProductionPlace(FVersion);
            return FSignatureProductionPlace;
        }

        protected TElXMLSignatureProductionPlaceV2 GetSignatureProductionPlaceV2()
        {
            if (FSignatureProductionPlaceV2 == null)
                FSignatureProductionPlaceV2 = new TElXMLSignatureProductionPlaceV2(FVersion);
            return FSignatureProductionPlaceV2;
        }

        protected TElXMLSignerRole GetSignerRole()
        {
            if (FSignerRole == null)
                FSignerRole = new TElXMLSignerRole(FVersion);
            return FSignerRole;
        }

        protected TElXMLSignerRoleV2 GetSignerRoleV2()
        {
            if (FSignerRoleV2 == null)
                FSignerRoleV2 = new TElXMLSignerRoleV2(FVersion);
            return FSignerRoleV2;
        }

        /// <summary>
        /// Parses FSignedTime on every call; no converted value is cached.
        /// </summary>
        protected DateTime GetSignedTimeUTC()
        {
            return SBXMLUtils.__Global.XMLStringToDateTime(FSignedTime);
        }

        /// <summary>
        /// Stores the formatted string, so SignedTime afterwards returns the text form of Value.
        /// </summary>
        protected void SetSignedTimeUTC(DateTime Value)
        {
            FSignedTime = SBXMLUtils.__Global.DateTimeToXMLString(Value);
        }

        protected void SetID(string Value)
        {
            FID = Value;
        }

        public TElXMLSignedSignatureProperties(short AVersion)
            : this(AVersion, "SignedSignatureProperties", false)
        {
        }

        public TElXMLSignedSignatureProperties(short AVersion, string AName)
            : this(AVersion, AName, false)
        {
        }

        /// <summary>
        /// The policy identifier and both certificate lists always exist after construction; role
        /// and place objects stay null until a getter or setter supplies them.
        /// </summary>
        public TElXMLSignedSignatureProperties(short AVersion, string AName, bool SupportedV141)
            : base(AVersion, AName, SupportedV141)
        {
            FSignaturePolicyIdentifier = new TElXMLSignaturePolicyIdentifier(AVersion);
            FSigningCertificate = new TElXMLCertIDList();
            // The V2 list gets its own element name, which it uses when saving.
            FSigningCertificateV2 = new TElXMLCertIDListV2(AVersion, "SigningCertificateV2");
            FSignedTime = SBXMLDefs.__Global.EmptyXMLString;
            FID = SBXMLDefs.__Global.EmptyXMLString;
            FSignerRole = null;
            FSignerRoleV2 = null;
            FSignatureProductionPlace = null;
            FSignatureProductionPlaceV2 = null;
        }

        /// <summary>
        /// Frees the always-present parts, any role or place objects created so far, and the
        /// strings, then calls base.Destroy last.
        /// </summary>
        public override void Destroy()
        {
            object tmp = FSignaturePolicyIdentifier;
            SBUtils.__Global.FreeAndNil(ref tmp);
            FSignaturePolicyIdentifier = (TElXMLSignaturePolicyIdentifier)tmp;
            tmp = FSigningCertificate;
            SBUtils.__Global.FreeAndNil(ref tmp);
            FSigningCertificate = (TElXMLCertIDList)tmp;
            tmp = FSigningCertificateV2;
            SBUtils.__Global.FreeAndNil(ref tmp);
            FSigningCertificateV2 = (TElXMLCertIDListV2)tmp;
            tmp = FSignerRole;
            SBUtils.__Global.FreeAndNil(ref tmp);
            FSignerRole = (TElXMLSignerRole)tmp;
            tmp = FSignerRoleV2;
            SBUtils.__Global.FreeAndNil(ref tmp);
            FSignerRoleV2 = (TElXMLSignerRoleV2)tmp;
            tmp = FSignatureProductionPlace;
            SBUtils.__Global.FreeAndNil(ref tmp);
            FSignatureProductionPlace = (TElXMLSignatureProductionPlace)tmp;
            tmp = FSignatureProductionPlaceV2;
            SBUtils.__Global.FreeAndNil(ref tmp);
            FSignatureProductionPlaceV2 = (TElXMLSignatureProductionPlaceV2)tmp;
            SBUtils.__Global.ReleaseString(ref FSignedTime);
            SBUtils.__Global.ReleaseString(ref FID);
            base.Destroy();
        }

        /// <summary>
        /// Always-present parts are emptied in place. Lazily created role and place objects are
        /// freed, including any assigned through a setter, so a later getter call builds a fresh
        /// instance.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            FSignaturePolicyIdentifier.Clear();
            FSigningCertificate.Clear();
            FSigningCertificateV2.Clear();
            FSignedTime = SBXMLDefs.__Global.EmptyXMLString;
            FID = SBXMLDefs.__Global.EmptyXMLString;
            object tmp = FSignerRole;
            SBUtils.__Global.FreeAndNil(ref tmp);
            FSignerRole = (TElXMLSignerRole)tmp;
            tmp = FSignerRoleV2;
            SBUtils.__Global.FreeAndNil(ref tmp);
            FSignerRoleV2 = (TElXMLSignerRoleV2)tmp;
            tmp = FSignatureProductionPlace;
            SBUtils.__Global.FreeAndNil(ref tmp);
            FSignatureProductionPlace = (TElXMLSignatureProductionPlace)tmp;
            tmp = FSignatureProductionPlaceV2;
            SBUtils.__Global.FreeAndNil(ref tmp);
            FSignatureProductionPlaceV2 = (TElXMLSignatureProductionPlaceV2)tmp;
        }

        /// <summary>
        /// A null role or place counts as empty. An instance that was created by a getter but never
        /// filled counts as empty only when its own IsEmpty says so.
        /// </summary>
        public override bool IsEmpty()
        {
            return (FSignaturePolicyIdentifier.IsEmpty() && (FID == null || FID.Length == 0)) && ((FSigningCertificate.Count == 0) &&
                FSigningCertificateV2.IsEmpty() && (FSignedTime == null || FSignedTime.Length == 0)) && (FSignerRole != null ? FSignerRole.IsEmpty() : true) &&
                (FSignerRoleV2 != null ? FSignerRoleV2.IsEmpty() : true) && (FSignatureProductionPlace != null ? FSignatureProductionPlace.IsEmpty() : true) &&
                (FSignatureProductionPlaceV2 != null ? FSignatureProductionPlaceV2.IsEmpty() : true);
        }

        /// <summary>
        /// Clear runs first, so a null Element leaves the object cleared and then throws 725003.
        /// The name is checked case-insensitively and the namespace exactly; a mismatch throws
        /// 725009.
        /// </summary>
        public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
        {
            TElXMLSignedSignatureProperties self = this;
            Clear();

            if (Element == null)
                throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");

            if ((Element is SBXMLCore.TElXMLDOMElement && SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName)) ||
                (Element.NamespaceURI != FNamespaceURI))
                throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");

            FXMLElement = Element;

            // Version 1 never takes an Id from the element; other versions read the Id attribute.
            if (FVersion == 1)
                FID = "";
            else
                FID = Element["Id"];

            // Each known child is looked up by name on its own. Unknown children are ignored, not
            // rejected, and the input order does not matter.
            SBXMLCore.TElXMLDOMElement Node = SBXMLSec.__Global.FindChildElementXAdES(Element, "SigningTime", FNamespaceURI);
            if (Node != null)
                FSignedTime = SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(Node));

            Node = SBXMLSec.__Global.FindChildElementXAdES(Element, "SigningCertificate", FNamespaceURI);
            if (Node != null)
            {
                // Only element children named cert (any case) become CertID entries; other
                // children are skipped. A CertID that fails to load is freed and the exception is
                // rethrown, leaving the certificates already added in the list.
                SBXMLCore.TElXMLDOMNode SubNode = Node.FirstChild;
                while (SubNode != null)
                {
                    if (SubNode.NodeType == 1 && SBStrUtils.__Global.LowerCase(SubNode.LocalName) == "cert")
                    {
                        TElXMLCertID CertID = new TElXMLCertID(FVersion);
                        try
                        {
                            CertID.LoadFromXML(SubNode as SBXMLCore.TElXMLDOMElement);
                            FSigningCertificate.Add(CertID);
                        }
                        catch
                        {
                            object tmp = CertID;
                            SBUtils.__Global.FreeAndNil(ref tmp);
                            throw;
                        }
                    }

                    SubNode = SubNode.NextSibling;
                }
            }

            Node = SBXMLSec.__Global.FindChildElementXAdES(Element, "SignaturePolicyIdentifier", FNamespaceURI);
            // When no policy identifier element exists, SignaturePolicyImplied is set to false on
            // the cleared identifier.
            if (Node != null)
                self.SignaturePolicyIdentifier.LoadFromXML(Node);
            else
                self.SignaturePolicyIdentifier.SignaturePolicyImplied = false;

            Node = SBXMLSec.__Global.FindChildElementXAdES(Element, "SignatureProductionPlace", FNamespaceURI);
            // Goes through the property, so the place object is created only when the element is
            // actually present.
            if (Node != null)
                self.SignatureProductionPlace.LoadFromXML(Node);

            Node = SBXMLSec.__Global.FindChildElementXAdES(Element, "SignerRole", FNamespaceURI);
            if (Node != null)
                self.SignerRole.LoadFromXML(Node);

            // Check version.
            if ((FVersion != 1) && (FVersion != 2))
            {
                // V2 children are read only for versions other than 1 and 2; in versions 1 and 2
                // they are ignored even when present.
                Node = SBXMLSec.__Global.FindChildElementXAdES(Element, "SigningCertificateV2", FNamespaceURI);
                if (Node != null)
                    FSigningCertificateV2.LoadFromXML(Node);

                Node = SBXMLSec.__Global.FindChildElementXAdES(Element, "SignatureProductionPlaceV2", FNamespaceURI);
                if (Node != null)
                    self.SignatureProductionPlaceV2.LoadFromXML(Node);

                Node = SBXMLSec.__Global.FindChildElementXAdES(Element, "SignerRoleV2", FNamespaceURI);
                if (Node != null)
                    self.SignerRoleV2.LoadFromXML(Node);
            }
        }

        /// <summary>
        /// Writes Id, SigningTime, SigningCertificate, SignaturePolicyIdentifier,
        /// SignatureProductionPlace and SignerRole, then the three V2 parts for versions other than
        /// 1 and 2. A Formatter, when given, appends each child; otherwise each child is appended
        /// directly.
        /// </summary>
        public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
        {
            TElXMLSignedSignatureProperties self = this;
            if (Document == null)
                throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");

            SBXMLCore.TElXMLDOMElement Result = Document.CreateElementNS(FNamespaceURI, FName);
            FXMLElement = Result;

            if (FID != null && FID.Length > 0)
                Result["Id"] = FID;

            // Version 1 always writes SigningTime. With an empty FSignedTime this gives an element
            // whose text is empty.
            if ((FSignedTime != null && FSignedTime.Length > 0) || FVersion == 1)
            {
                SBXMLCore.TElXMLDOMElement Child = Document.CreateElementNS(FNamespaceURI, "SigningTime");
                if (Formatter != null)
                    Formatter.AppendElementWithText(Result, Child, FSignedTime, 0);
                else
                {
                    SBXMLUtils.__Global.AddTextToXMLElement(FSignedTime, Child);
                    Result.AppendChild(Child);
                }
            }

            // Version 1 writes SigningCertificate even when the list is empty, which gives an
            // element with no cert children.
            if (FSigningCertificate.Count > 0 || FVersion == 1)
            {
                SBXMLCore.TElXMLDOMElement Child = Document.CreateElementNS(FNamespaceURI, "SigningCertificate");
                // With a Formatter, Result is pushed while the certs go into Child, then popped
                // before Child itself is appended to Result; Push and Pop must stay paired around
                // the loop.
                if (Formatter != null)
                    Formatter.Push(Result);

                for (int i = 0; i <= FSigningCertificate.Count - 1; i ++)
                {
                    if (Formatter != null)
                        Formatter.AppendElement(Child, FSigningCertificate[i], Document);
                    else
                    {
                        SBXMLCore.TElXMLDOMElement Element = FSigningCertificate[i].SaveToXML(Document);
                        Child.AppendChild(Element);
                    }
                }
                if (Formatter != null)
                {
                    Formatter.Pop();
                    Formatter.AppendElement(Result, Child);
                }
                else
                    Result.AppendChild(Child);
            }

            // Version 1 always writes the policy identifier, even when it is empty.
            if ((FSignaturePolicyIdentifier != null && !FSignaturePolicyIdentifier.IsEmpty()) || FVersion == 1)
            {
                if (Formatter != null)
                    Formatter.AppendElement(Result, self.SignaturePolicyIdentifier, Document);
                else
                {
                    SBXMLCore.TElXMLDOMElement Child = self.SignaturePolicyIdentifier.SaveToXML(Document);
                    Result.AppendChild(Child);
                }
            }

            // Tests the field, not the property, so saving never creates an empty place or role
            // object.
            if (FSignatureProductionPlace != null && !FSignatureProductionPlace.IsEmpty())
            {
                if (Formatter != null)
                    Formatter.AppendElement(Result, FSignatureProductionPlace, Document);
                else
                {
                    SBXMLCore.TElXMLDOMElement Child = FSignatureProductionPlace.SaveToXML(Document);
                    Result.AppendChild(Child);
                }
            }

            if (FSignerRole != null && !FSignerRole.IsEmpty())
            {
                if (Formatter != null)
                    Formatter.AppendElement(Result, FSignerRole, Document);
                else
                {
                    SBXMLCore.TElXMLDOMElement Child = FSignerRole.SaveToXML(Document);
                    Result.AppendChild(Child);
                }
            }

            // Check version.
            if ((FVersion != 1) && (FVersion != 2))
            {
                // V2 parts are written only for versions other than 1 and 2, and only when
                // non-empty.
                if (FSigningCertificateV2 != null && !FSigningCertificateV2.IsEmpty())
                {
                    if (Formatter != null)
                        Formatter.AppendElement(Result, FSigningCertificateV2, Document);
                    else
                    {
                        SBXMLCore.TElXMLDOMElement Child = FSigningCertificateV2.SaveToXML(Document);
                        Result.AppendChild(Child);
                    }
                }

                if (FSignatureProductionPlaceV2 != null && !FSignatureProductionPlaceV2.IsEmpty())
                {
                    if (Formatter != null)
                        Formatter.AppendElement(Result, FSignatureProductionPlaceV2, Document);
                    else
                    {
                        SBXMLCore.TElXMLDOMElement Child = FSignatureProductionPlaceV2.SaveToXML(Document);
                        Result.AppendChild(Child);
                    }
                }

                if (FSignerRoleV2 != null && !FSignerRoleV2.IsEmpty())
                {
                    if (Formatter != null)
                        Formatter.AppendElement(Result, FSignerRoleV2, Document);
                    else
                    {
                        SBXMLCore.TElXMLDOMElement Child = FSignerRoleV2.SaveToXML(Document);
                        Result.AppendChild(Child);
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// The raw text is stored as given, without validation; SignedTimeUTC parses it.
        /// </summary>
        public string SignedTime
        {
            get { return FSignedTime; }
            set { FSignedTime = value; }
        }

        public DateTime SignedTimeUTC
        {
            get
            {
                TElXMLSignedSignatureProperties self = this;
                return self.GetSignedTimeUTC();
            }

            set
            {
                TElXMLSignedSignatureProperties self = this;
                self.SetSignedTimeUTC(value);
            }
        }

        public SBXMLAdES.TElXMLCertIDList SigningCertificate
        {
            get { return FSigningCertificate; }
        }

        public SBXMLAdES.TElXMLSignaturePolicyIdentifier SignaturePolicyIdentifier
        {
            get { return FSignaturePolicyIdentifier; }
        }

        public SBXMLAdES.TElXMLSignatureProductionPlace SignatureProductionPlace
        {
            get
            {
                TElXMLSignedSignatureProperties self = this;
                return self.GetSignatureProductionPlace();
            }

            // Replaces the field reference. The assigned object is then owned here: Clear and
            // Destroy free it.
            set { FSignatureProductionPlace = value; }
        }

        public SBXMLAdES.TElXMLSignerRole SignerRole
        {
            get
            {
                TElXMLSignedSignatureProperties self = this;
                return self.GetSignerRole();
            }

            set { FSignerRole = value; }
        }

        public string ID
        {
            get { return FID; }
            set
            {
                TElXMLSignedSignatureProperties self = this;
                self.SetID(value);
            }
        }

        /// <summary>
        /// Always non-null until Destroy; its content is read and written only for versions other
        /// than 1 and 2.
        /// </summary>
        public SBXMLAdES.TElXMLCertIDListV2 SigningCertificateV2
        {
            get { return FSigningCertificateV2; }
        }

        public SBXMLAdES.TElXMLSignatureProductionPlaceV2 SignatureProductionPlaceV2
        {
            get
            {
                TElXMLSignedSignatureProperties self = this;
                return self.GetSignatureProductionPlaceV2();
            }

            set { FSignatureProductionPlaceV2 = value; }
        }

        public SBXMLAdES.TElXMLSignerRoleV2 SignerRoleV2
        {
            get
            {
                TElXMLSignedSignatureProperties self = this;
                return self.GetSignerRoleV2();
            }

            set { FSignerRoleV2 = value; }
        }

        public new class MetaClass : TElXMLAdESElement.MetaClass
        {
            internal static readonly TElXMLSignedSignatureProperties.MetaClass fInstance;
            static MetaClass()
            {
                fInstance = new TElXMLSignedSignatureProperties.MetaClass();
            }

            public MetaClass()
            {
            }

            public static TElXMLSignedSignatureProperties.MetaClass Instance
            {
                get { return fInstance; }
            }

            public override System.Type ActualType
            {
                get { return typeof(TElXMLSignedSignatureProperties); }
            }

            public object @new(short AVersion)
            {
                return new TElXMLSignedSignatureProperties(AVersion);
            }

            public object @new(short AVersion, string AName)
            {
                return new TElXMLSignedSignatureProperties(AVersion, AName);
            }

            public override object @new(short AVersion, string AName, bool SupportedV141)
            {
                return new TElXMLSignedSignatureProperties(AVersion, AName, SupportedV141);
            }
        }

        /// <summary>
        /// Returns the shared singleton, not a new MetaClass.
        /// </summary>
        public override SBXMLAdES.TElXMLAdESElement.MetaClass GetMetaClass()
        {
            return TElXMLSignedSignatureProperties.MetaClass.fInstance;
        }
    }
}
