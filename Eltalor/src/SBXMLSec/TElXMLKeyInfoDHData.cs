/*
 * Holds the values of a DHKeyValue element as six byte arrays, read from or written to an XML
 * KeyValue wrapper. LoadFromXML clears all six fields and checks the KeyValue element. It then
 * decodes each xenc-qualified child of DHKeyValue from base64 into the field matching its local
 * name, and insists on a non-empty Public value at the end. SaveToXML goes the other way: it
 * base64-encodes each field and emits a child element only for non-empty text, optionally through
 * a formatter. The constructors, Destroy and the read-only properties all work on the same six
 * fields.
 */
using System;

namespace SBXMLSec
{
    class TElXMLKeyInfoDHData : TElXMLKeyInfoAsymmetricData
    {
        public class MetaClass : TElXMLKeyInfoAsymmetricData.MetaClass
        {
            internal static readonly TElXMLKeyInfoDHData.MetaClass fInstance;
            public MetaClass() {}
            static MetaClass() { fInstance = new TElXMLKeyInfoDHData.MetaClass(); }
            static public TElXMLKeyInfoDHData.MetaClass Instance { get { return fInstance; } }
            public override Type ActualType { get { return typeof(TElXMLKeyInfoDHData);} }
            public override object @new(bool OwnResources) { return new TElXMLKeyInfoDHData(OwnResources); }
            public override object @new(bool AOwnResources, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider Prov) { return new TElXMLKeyInfoDHData(AOwnResources, Manager, Prov); }
        }


        /// <summary>
        /// The six fields hold the decoded bytes of the DHKeyValue children P, Q, Generator,
        /// Public, Seed and PgenCounter. LoadFromXML fills them and SaveToXML reads them. The
        /// properties return these same arrays, not copies, so a caller that changes a returned
        /// array changes the stored value.
        /// </summary>
        protected internal byte[] FP = null;

        protected internal byte[] FQ = null;

        protected internal byte[] FGenerator = null;

        protected internal byte[] FPublicKey = null;

        protected internal byte[] FSeed = null;

        protected internal byte[] FPgenCounter = null;

        /// <summary>
        /// Replaces the stored values with those of a KeyValue element and throws EElXMLError on
        /// any structural problem. Fields decoded before the failing child keep their new values.
        /// </summary>
        protected internal override void LoadFromXML(SBXMLCore.TElXMLDOMNode Element)
        {
            byte[] Element_InlineVar0 = null;
            // Every field is cleared first so a child missing from this element cannot keep a
            // value from an earlier load. For example, loading a key with Seed and then one
            // without leaves Seed empty.
            SBUtils.__Global.SetLength(ref FP, 0);
            SBUtils.__Global.SetLength(ref FQ, 0);
            SBUtils.__Global.SetLength(ref FGenerator, 0);
            SBUtils.__Global.SetLength(ref FPublicKey, 0);
            SBUtils.__Global.SetLength(ref FSeed, 0);
            SBUtils.__Global.SetLength(ref FPgenCounter, 0);
         
            if ((Element == null)) {
                throw new SBXMLDefs.EElXMLError(725003, "No XML element available.");
            }
         
            // The node must be a DOM element named KeyValue, and either its namespace is the
            // XML-DSig one or its prefix is ds. Either one suffices, so a ds-prefixed element in
            // another namespace passes.
            if ((!(Element is SBXMLCore.TElXMLDOMElement) || (Element.LocalName != "KeyValue") || ((Element.NamespaceURI != "http://www.w3.org/2000/09/xmldsig#") && (Element.Prefix != "ds")))) {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
         
            // DHKeyValue is looked up with FindChildElementEnc; when it is absent, error 725010
            // reports the missing element's name.
            SBXMLCore.TElXMLDOMElement Child = __Global.FindChildElementEnc(Element as SBXMLCore.TElXMLDOMElement, "DHKeyValue");
          
            if ((Child == null)) {
                throw new SBXMLDefs.EElXMLError(725010, "XML element '{0}' not found.", "DHKeyValue");
            }
         
            try {
                // Children are handled in document order, so when a name repeats, the last
                // occurrence wins.
                for (var i = Child.FirstChild; i != null; i = i.NextSibling) {
                    // Only elements in the xmlenc namespace or with the xenc prefix are decoded.
                    // An element from any other namespace falls into the else branch and, being
                    // neither text nor comment, raises 725008.
                    if (((i.NodeType == SBXMLCore.TElXMLNodeType.ntElement) && ((i.NamespaceURI == "http://www.w3.org/2001/04/xmlenc#") || (i.Prefix == "xenc")))) {
                        // Base64 decoding runs before the name is checked, so an element with an
                        // unknown name is decoded and then rejected with 725009.
                        Element_InlineVar0 = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(i as SBXMLCore.TElXMLDOMElement));
                        if ((i.LocalName == "P")) {
                            FP = Element_InlineVar0;
                        }
                        else {
                            if ((i.LocalName == "Q")) {
                                FQ = Element_InlineVar0;
                            }
                            else {
                                if ((i.LocalName == "Generator")) {
                                    FGenerator = Element_InlineVar0;
                                }
                                else {
                                    if ((i.LocalName == "Public")) {
                                        FPublicKey = Element_InlineVar0;
                                    }
                                    else {
                                        if ((i.LocalName == "Seed")) {
                                            FSeed = Element_InlineVar0;
                                        }
                                        else {
                                            if ((i.LocalName == "PgenCounter")) {
                                                FPgenCounter = Element_InlineVar0;
                                            }
                                            else {
                                                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else {
                        // Text and comment nodes between children are skipped; any other node type
                        // is rejected.
                        if ((i.NodeType != SBXMLCore.TElXMLNodeType.ntText) && (i.NodeType != SBXMLCore.TElXMLNodeType.ntComment)) {
                            throw new SBXMLDefs.EElXMLError(725008, "Invalid XML node.");
                        }
                    }
                }
            }
            finally {
                SBUtils.__Global.ReleaseArray(ref Element_InlineVar0);
            }
         
            // Public is the only required value. A DHKeyValue holding just a Public child passes,
            // while one with P, Q and Generator but no Public fails here after those three fields
            // were already set.
            if (((FPublicKey == null) || (FPublicKey.Length <= 0))) {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
        }

        /// <summary>
        /// Builds a KeyValue element containing a DHKeyValue child and returns it without attaching
        /// it to Document. Nothing here checks that Public is set; any field whose encoded text is
        /// empty simply produces no element.
        /// </summary>
        protected internal override SBXMLCore.TElXMLDOMNode SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter = null)
        {
            if ((Document == null)) {
                throw new SBXMLDefs.EElXMLError(725002, "No XML document available.");
            }
         
            string P_B64 = null, Q_B64 = null, Generator_B64 = null, PublicKey_B64 = null, Seed_B64 = null, PgenCounter_B64 = null;
            SBXMLCore.TElXMLDOMElement KeyValue;
            try {
                // Each field passes through ToCryptoBinary before base64 encoding, and all six
                // strings are ready before any element is created.
                P_B64 = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FP));
                Q_B64 = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FQ));
                Generator_B64 = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FGenerator));
                PublicKey_B64 = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FPublicKey));
                Seed_B64 = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FSeed));
                PgenCounter_B64 = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FPgenCounter));
                KeyValue = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "KeyValue");
                // KeyValue is in the XML-DSig namespace, while DHKeyValue and its children are in
                // the xmlenc namespace, matching what LoadFromXML accepts.
                var DHKeyValue = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", "DHKeyValue");
                // With a formatter, KeyValue is pushed before the children are appended at level 1
                // and popped before DHKeyValue is attached. The push and pop therefore bracket the
                // child appends. Without a formatter, plain AppendChild calls build the same tree.
                if ((Formatter != null)) {
                    Formatter.Push(KeyValue);
                }
             
                // A value whose base64 text is null or empty gets no element. The same test guards
                // each of the six children, which are written in the fixed order P, Q, Generator,
                // Public, Seed, PgenCounter.
                if (((P_B64 != null ? P_B64.Length : 0) > 0)) {
                    var Element = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", "P");
                    if ((Formatter != null)) {
                        Formatter.AppendElementWithText(DHKeyValue, Element, P_B64, 1);
                    }
                    else {
                        SBXMLUtils.__Global.AddTextToXMLElement(P_B64, Element);
                        DHKeyValue.AppendChild(Element);
                    }
                }
             
                if (((Q_B64 != null ? Q_B64.Length : 0) > 0)) {
                    var Element = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", "Q");
                    if ((Formatter != null)) {
                        Formatter.AppendElementWithText(DHKeyValue, Element, Q_B64, 1);
                    }
                    else {
                        SBXMLUtils.__Global.AddTextToXMLElement(Q_B64, Element);
                        DHKeyValue.AppendChild(Element);
                    }
                }
             
                if (((Generator_B64 != null ? Generator_B64.Length : 0) > 0)) {
                    var Element = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", "Generator");
                    if ((Formatter != null)) {
                        Formatter.AppendElementWithText(DHKeyValue, Element, Generator_B64, 1);
                    }
                    else {
                        SBXMLUtils.__Global.AddTextToXMLElement(Generator_B64, Element);
                        DHKeyValue.AppendChild(Element);
                    }
                }
             
                if (((PublicKey_B64 != null ? PublicKey_B64.Length : 0) > 0)) {
                    var Element = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", "Public");
                    if ((Formatter != null)) {
                        Formatter.AppendElementWithText(DHKeyValue, Element, PublicKey_B64, 1);
                    }
                    else {
                        SBXMLUtils.__Global.AddTextToXMLElement(PublicKey_B64, Element);
                        DHKeyValue.AppendChild(Element);
                    }
                }
             
                if (((Seed_B64 != null ? Seed_B64.Length : 0) > 0)) {
                    var Element = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", "Seed");
                    if ((Formatter != null)) {
                        Formatter.AppendElementWithText(DHKeyValue, Element, Seed_B64, 1);
                    }
                    else {
                        SBXMLUtils.__Global.AddTextToXMLElement(Seed_B64, Element);
                        DHKeyValue.AppendChild(Element);
                    }
                }
             
                if (((PgenCounter_B64 != null ? PgenCounter_B64.Length : 0) > 0)) {
                    var Element = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", "PgenCounter");
                    if ((Formatter != null)) {
                        Formatter.AppendElementWithText(DHKeyValue, Element, PgenCounter_B64, 1);
                    }
                    else {
                        SBXMLUtils.__Global.AddTextToXMLElement(PgenCounter_B64, Element);
                        DHKeyValue.AppendChild(Element);
                    }
                }
             
                if ((Formatter != null)) {
                    Formatter.Pop();
                    Formatter.AppendElement(KeyValue, DHKeyValue);
                }
                else {
                    KeyValue.AppendChild(DHKeyValue);
                }
            }
            finally {
                // The encoded strings are released even when element creation throws.
                SBUtils.__Global.ReleaseString(ref P_B64);
                SBUtils.__Global.ReleaseString(ref Q_B64);
                SBUtils.__Global.ReleaseString(ref Generator_B64);
                SBUtils.__Global.ReleaseString(ref PublicKey_B64);
                SBUtils.__Global.ReleaseString(ref Seed_B64);
                SBUtils.__Global.ReleaseString(ref PgenCounter_B64);
            }
         
            return KeyValue;
        }

        /// <summary>
        /// Both constructors pass their arguments to the base class and then put the six fields
        /// through SetLength with 0, the same reset LoadFromXML starts with.
        /// </summary>
        public TElXMLKeyInfoDHData(bool OwnResources) : base(OwnResources)
        {
            SBUtils.__Global.SetLength(ref FP, 0);
            SBUtils.__Global.SetLength(ref FQ, 0);
            SBUtils.__Global.SetLength(ref FGenerator, 0);
            SBUtils.__Global.SetLength(ref FPublicKey, 0);
            SBUtils.__Global.SetLength(ref FSeed, 0);
            SBUtils.__Global.SetLength(ref FPgenCounter, 0);
        }

        public TElXMLKeyInfoDHData(bool AOwnResources, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider Prov) : base(AOwnResources, Manager, Prov)
        {
            SBUtils.__Global.SetLength(ref FP, 0);
            SBUtils.__Global.SetLength(ref FQ, 0);
            SBUtils.__Global.SetLength(ref FGenerator, 0);
            SBUtils.__Global.SetLength(ref FPublicKey, 0);
            SBUtils.__Global.SetLength(ref FSeed, 0);
            SBUtils.__Global.SetLength(ref FPgenCounter, 0);
        }

        /// <summary>
        /// Releases the six arrays and calls base.Destroy last.
        /// </summary>
        public override void Destroy()
        {
            SBUtils.__Global.ReleaseArray(ref FP);
            SBUtils.__Global.ReleaseArray(ref FQ);
            SBUtils.__Global.ReleaseArray(ref FGenerator);
            SBUtils.__Global.ReleaseArray(ref FPublicKey);
            SBUtils.__Global.ReleaseArray(ref FSeed);
            SBUtils.__Global.ReleaseArray(ref FPgenCounter);
            base.Destroy();
        }

        public byte[] P
        {
            get { return FP; }
        }

        public byte[] Q
        {
            get { return FQ; }
        }

        public byte[] Generator
        {
            get { return FGenerator; }
        }

        public byte[] PublicKey
        {
            get { return FPublicKey; }
        }

        public byte[] Seed
        {
            get { return FSeed; }
        }

        public byte[] PgenCounter
        {
            get { return FPgenCounter; }
        }
        /// <summary>
        /// Returns the shared MetaClass instance rather than a new one.
        /// </summary>
        public override TElXMLKeyInfoData.MetaClass GetMetaClass()  { return TElXMLKeyInfoDHData.MetaClass.fInstance; }
    }
}
