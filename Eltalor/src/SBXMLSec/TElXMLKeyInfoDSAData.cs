/*
 * Holds the values of an XML-DSig DSAKeyValue element both as raw byte arrays and as a
 * TElDSAKeyMaterial object owned by the instance. LoadFromXML decodes the ds-qualified children of
 * DSAKeyValue into the byte fields. When P, Q and G are all present alongside the required Y, it
 * also imports them into the key material. SaveToXML writes only the byte fields, so after the key
 * material changes, Update must copy its P, Q, G and Y back into them before saving. Destroy frees
 * the key material and releases the arrays.
 */
using System;

namespace SBXMLSec
{
    class TElXMLKeyInfoDSAData : TElXMLKeyInfoAsymmetricData
    {
        public class MetaClass : TElXMLKeyInfoAsymmetricData.MetaClass
        {
            internal static readonly TElXMLKeyInfoDSAData.MetaClass fInstance;
            public MetaClass() {}
            static MetaClass() { fInstance = new TElXMLKeyInfoDSAData.MetaClass(); }
            static public TElXMLKeyInfoDSAData.MetaClass Instance { get { return fInstance; } }
            public override Type ActualType { get { return typeof(TElXMLKeyInfoDSAData);} }
            public override object @new(bool OwnResources) { return new TElXMLKeyInfoDSAData(OwnResources); }
            public override object @new(bool AOwnResources, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider Prov) { return new TElXMLKeyInfoDSAData(AOwnResources, Manager, Prov); }
        }


        /// <summary>
        /// Created by each constructor and freed in Destroy. LoadFromXML only writes into it,
        /// Update only reads from it, and the DSAKeyMaterial property hands out this same object.
        /// </summary>
        protected internal SBPublicKeyCrypto.TElDSAKeyMaterial FDSAKeyMaterial = null;

        /// <summary>
        /// Decoded child values; the properties return these arrays themselves, not copies. J, Seed
        /// and PgenCounter live only in these fields and are never passed to the key material.
        /// </summary>
        protected internal byte[] FSeed = null;

        protected internal byte[] FPgenCounter = null;

        protected internal byte[] FG = null;

        protected internal byte[] FY = null;

        protected internal byte[] FP = null;

        protected internal byte[] FQ = null;

        protected internal byte[] FJ = null;

        /// <summary>
        /// Replaces the byte fields from a KeyValue element that wraps DSAKeyValue, throwing
        /// EElXMLError on structural problems. Fields decoded before a failing child keep their new
        /// values.
        /// </summary>
        protected internal override void LoadFromXML(SBXMLCore.TElXMLDOMNode Element)
        {
            byte[] Element_InlineVar0 = null;
            // The seven byte fields are cleared so nothing from an earlier load survives.
            // FDSAKeyMaterial is not reset, so if this load skips the import below, it keeps
            // whatever key it held before.
            SBUtils.__Global.SetLength(ref FP, 0);
            SBUtils.__Global.SetLength(ref FQ, 0);
            SBUtils.__Global.SetLength(ref FG, 0);
            SBUtils.__Global.SetLength(ref FY, 0);
            SBUtils.__Global.SetLength(ref FJ, 0);
            SBUtils.__Global.SetLength(ref FSeed, 0);
            SBUtils.__Global.SetLength(ref FPgenCounter, 0);
         
            if ((Element == null)) {
                throw new SBXMLDefs.EElXMLError(725003, "No XML element available.");
            }
         
            // Accepted only when the node is a DOM element named KeyValue whose namespace is
            // XML-DSig or whose prefix is ds.
            if ((!(Element is SBXMLCore.TElXMLDOMElement) || (Element.LocalName != "KeyValue") || ((Element.NamespaceURI != "http://www.w3.org/2000/09/xmldsig#") && (Element.Prefix != "ds")))) {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
         
            // When DSAKeyValue is absent, error 725010 is raised with the missing name filled in.
            SBXMLCore.TElXMLDOMElement Child = __Global.FindChildElementSig(Element as SBXMLCore.TElXMLDOMElement, "DSAKeyValue");
          
            if ((Child == null)) {
                throw new SBXMLDefs.EElXMLError(725010, "XML element '{0}' not found.", "DSAKeyValue");
            }
         
            try {
                // Children are handled in document order, so a repeated name overwrites the
                // earlier value. Decoding happens before the name check, so an unknown name is
                // decoded and then rejected with 725009.
                for (var i = Child.FirstChild; i != null; i = i.NextSibling) {
                    // Only elements in the XML-DSig namespace or with prefix ds are read. Elements
                    // from other namespaces fall into the else branch and fail with 725008, as do
                    // node types other than text and comment.
                    if (((i.NodeType == SBXMLCore.TElXMLNodeType.ntElement) && ((i.NamespaceURI == "http://www.w3.org/2000/09/xmldsig#") || (i.Prefix == "ds")))) {
                        Element_InlineVar0 = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(i as SBXMLCore.TElXMLDOMElement));
                        if ((i.LocalName == "P")) {
                            FP = Element_InlineVar0;
                        }
                        else {
                            if ((i.LocalName == "Q")) {
                                FQ = Element_InlineVar0;
                            }
                            else {
                                if ((i.LocalName == "G")) {
                                    FG = Element_InlineVar0;
                                }
                                else {
                                    if ((i.LocalName == "Y")) {
                                        FY = Element_InlineVar0;
                                    }
                                    else {
                                        if ((i.LocalName == "J")) {
                                            FJ = Element_InlineVar0;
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
                    }
                    else {
                        if ((i.NodeType != SBXMLCore.TElXMLNodeType.ntText) && (i.NodeType != SBXMLCore.TElXMLNodeType.ntComment)) {
                            throw new SBXMLDefs.EElXMLError(725008, "Invalid XML node.");
                        }
                    }
                }
            }
            finally {
                SBUtils.__Global.ReleaseArray(ref Element_InlineVar0);
            }
         
            // Y is mandatory. For example, a DSAKeyValue containing P, Q and G but no Y throws
            // here after those three fields were already set.
            if (((FY == null) || (FY.Length <= 0))) {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
         
            // Without all of P, Q and G, the method returns normally with only the byte fields
            // loaded and FDSAKeyMaterial left untouched. For example, a DSAKeyValue with only Y
            // and J loads without error and without an import.
            if (((FP == null) || (FP.Length <= 0) || (FQ == null) || (FQ.Length <= 0) || (FG == null) || (FG.Length <= 0))) {
                return;
            }
         
            // Each array is passed whole, from offset 0 at its full length. Null was ruled out
            // above, so every length guard takes its Length branch.
            FDSAKeyMaterial.ImportPublicKey(FP, 0, (FP != null ? FP.Length : 0), FQ, 0, (FQ != null ? FQ.Length : 0), FG, 0, (FG != null ? FG.Length : 0), FY, 0, (FY != null ? FY.Length : 0));
        }

        /// <summary>
        /// Builds and returns a KeyValue element wrapping DSAKeyValue from the byte fields alone.
        /// FDSAKeyMaterial is not consulted, so its current key appears only if Update or
        /// LoadFromXML filled the fields.
        /// </summary>
        protected internal override SBXMLCore.TElXMLDOMNode SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter = null)
        {
            if ((Document == null)) {
                throw new SBXMLDefs.EElXMLError(725002, "No XML document available.");
            }
         
            string P_B64 = null, Q_B64 = null, G_B64 = null, Y_B64 = null, J_B64 = null, Seed_B64 = null, PgenCounter_B64 = null;
            SBXMLCore.TElXMLDOMElement KeyValue;
            try {
                // Every field goes through ToCryptoBinary and then base64; a value whose text
                // comes out null or empty produces no child element.
                P_B64 = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FP));
                Q_B64 = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FQ));
                G_B64 = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FG));
                Y_B64 = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FY));
                J_B64 = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FJ));
                Seed_B64 = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FSeed));
                PgenCounter_B64 = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FPgenCounter));
                KeyValue = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "KeyValue");
                // The local named RSAKeyValue holds the DSAKeyValue element. It and all its
                // children use the XML-DSig namespace, matching what LoadFromXML reads back.
                var RSAKeyValue = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "DSAKeyValue");
                // With a formatter, KeyValue is pushed, the children are appended at level 1, and
                // the formatter is popped before DSAKeyValue is appended to KeyValue. Without one,
                // AppendChild builds the same tree.
                if ((Formatter != null)) {
                    Formatter.Push(KeyValue);
                }
             
                // Children are written in the fixed order P, Q, G, Y, J, Seed, PgenCounter, each
                // under the same non-empty test.
                if (((P_B64 != null ? P_B64.Length : 0) > 0)) {
                    var Element = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "P");
                    if ((Formatter != null)) {
                        Formatter.AppendElementWithText(RSAKeyValue, Element, P_B64, 1);
                    }
                    else {
                        SBXMLUtils.__Global.AddTextToXMLElement(P_B64, Element);
                        RSAKeyValue.AppendChild(Element);
                    }
                }
             
                if (((Q_B64 != null ? Q_B64.Length : 0) > 0)) {
                    var Element = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "Q");
                    if ((Formatter != null)) {
                        Formatter.AppendElementWithText(RSAKeyValue, Element, Q_B64, 1);
                    }
                    else {
                        SBXMLUtils.__Global.AddTextToXMLElement(Q_B64, Element);
                        RSAKeyValue.AppendChild(Element);
                    }
                }
             
                if (((G_B64 != null ? G_B64.Length : 0) > 0)) {
                    var Element = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "G");
                    if ((Formatter != null)) {
                        Formatter.AppendElementWithText(RSAKeyValue, Element, G_B64, 1);
                    }
                    else {
                        SBXMLUtils.__Global.AddTextToXMLElement(G_B64, Element);
                        RSAKeyValue.AppendChild(Element);
                    }
                }
             
                if (((Y_B64 != null ? Y_B64.Length : 0) > 0)) {
                    var Element = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "Y");
                    if ((Formatter != null)) {
                        Formatter.AppendElementWithText(RSAKeyValue, Element, Y_B64, 1);
                    }
                    else {
                        SBXMLUtils.__Global.AddTextToXMLElement(Y_B64, Element);
                        RSAKeyValue.AppendChild(Element);
                    }
                }
             
                if (((J_B64 != null ? J_B64.Length : 0) > 0)) {
                    var Element = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "J");
                    if ((Formatter != null)) {
                        Formatter.AppendElementWithText(RSAKeyValue, Element, J_B64, 1);
                    }
                    else {
                        SBXMLUtils.__Global.AddTextToXMLElement(J_B64, Element);
                        RSAKeyValue.AppendChild(Element);
                    }
                }
             
                if (((Seed_B64 != null ? Seed_B64.Length : 0) > 0)) {
                    var Element = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "Seed");
                    if ((Formatter != null)) {
                        Formatter.AppendElementWithText(RSAKeyValue, Element, Seed_B64, 1);
                    }
                    else {
                        SBXMLUtils.__Global.AddTextToXMLElement(Seed_B64, Element);
                        RSAKeyValue.AppendChild(Element);
                    }
                }
             
                if (((PgenCounter_B64 != null ? PgenCounter_B64.Length : 0) > 0)) {
                    var Element = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "PgenCounter");
                    if ((Formatter != null)) {
                        Formatter.AppendElementWithText(RSAKeyValue, Element, PgenCounter_B64, 1);
                    }
                    else {
                        SBXMLUtils.__Global.AddTextToXMLElement(PgenCounter_B64, Element);
                        RSAKeyValue.AppendChild(Element);
                    }
                }
             
                if ((Formatter != null)) {
                    Formatter.Pop();
                    Formatter.AppendElement(KeyValue, RSAKeyValue);
                }
                else {
                    KeyValue.AppendChild(RSAKeyValue);
                }
            }
            finally {
                // The encoded strings are released whether or not building the elements threw.
                SBUtils.__Global.ReleaseString(ref P_B64);
                SBUtils.__Global.ReleaseString(ref Q_B64);
                SBUtils.__Global.ReleaseString(ref G_B64);
                SBUtils.__Global.ReleaseString(ref Y_B64);
                SBUtils.__Global.ReleaseString(ref J_B64);
                SBUtils.__Global.ReleaseString(ref Seed_B64);
                SBUtils.__Global.ReleaseString(ref PgenCounter_B64);
            }
         
            return KeyValue;
        }

        /// <summary>
        /// Creates a key material object without a provider, then puts the seven byte fields
        /// through SetLength with 0, as LoadFromXML does.
        /// </summary>
        public TElXMLKeyInfoDSAData(bool OwnResources) : base(OwnResources)
        {
            FDSAKeyMaterial = new SBPublicKeyCrypto.TElDSAKeyMaterial();
         
            SBUtils.__Global.SetLength(ref FP, 0);
            SBUtils.__Global.SetLength(ref FQ, 0);
            SBUtils.__Global.SetLength(ref FG, 0);
            SBUtils.__Global.SetLength(ref FY, 0);
            SBUtils.__Global.SetLength(ref FJ, 0);
            SBUtils.__Global.SetLength(ref FSeed, 0);
            SBUtils.__Global.SetLength(ref FPgenCounter, 0);
        }

        /// <summary>
        /// Same as the other constructor, except that the key material is built with the given
        /// Manager and Prov.
        /// </summary>
        public TElXMLKeyInfoDSAData(bool AOwnResources, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider Prov) : base(AOwnResources, Manager, Prov)
        {
            FDSAKeyMaterial = new SBPublicKeyCrypto.TElDSAKeyMaterial(Manager, Prov);
         
            SBUtils.__Global.SetLength(ref FP, 0);
            SBUtils.__Global.SetLength(ref FQ, 0);
            SBUtils.__Global.SetLength(ref FG, 0);
            SBUtils.__Global.SetLength(ref FY, 0);
            SBUtils.__Global.SetLength(ref FJ, 0);
            SBUtils.__Global.SetLength(ref FSeed, 0);
            SBUtils.__Global.SetLength(ref FPgenCounter, 0);
        }

        /// <summary>
        /// Frees the key material first, then releases the arrays, and calls base.Destroy last.
        /// </summary>
        public override void Destroy()
        {
         { object TempObj = FDSAKeyMaterial;
              // FreeAndNil takes an object variable by reference, so the typed field goes through
              // a local object variable and is cast back afterwards.
              SBUtils.__Global.FreeAndNil(ref TempObj);
                FDSAKeyMaterial = (SBPublicKeyCrypto.TElDSAKeyMaterial)TempObj; }
         
            
            SBUtils.__Global.ReleaseArray(ref FP);
            SBUtils.__Global.ReleaseArray(ref FQ);
            SBUtils.__Global.ReleaseArray(ref FG);
            SBUtils.__Global.ReleaseArray(ref FY);
            SBUtils.__Global.ReleaseArray(ref FJ);
            SBUtils.__Global.ReleaseArray(ref FSeed);
            SBUtils.__Global.ReleaseArray(ref FPgenCounter);
            base.Destroy();
        }

        /// <summary>
        /// Refreshes P, Q, G and Y from the key material through CloneArray and empties J, Seed and
        /// PgenCounter, which the key material does not supply. For example, after loading a
        /// DSAKeyValue with a J child, calling Update drops J from the next SaveToXML output.
        /// </summary>
        public void Update()
        {
            SBUtils.__Global.SetLength(ref FJ, 0);
            SBUtils.__Global.SetLength(ref FSeed, 0);
            SBUtils.__Global.SetLength(ref FPgenCounter, 0);
            
            try
            {
                FP = SBUtils.__Global.CloneArray(FDSAKeyMaterial.P);
                FQ = SBUtils.__Global.CloneArray(FDSAKeyMaterial.Q);
                FG = SBUtils.__Global.CloneArray(FDSAKeyMaterial.G);
                FY = SBUtils.__Global.CloneArray(FDSAKeyMaterial.Y);
            }
            catch ( Exception )
            {
                // If reading any of the four throws, say on G, then P and Q were already replaced.
                // Clearing all four before rethrowing leaves no mix of new and old values.
                SBUtils.__Global.SetLength(ref FP, 0);
                SBUtils.__Global.SetLength(ref FQ, 0);
                SBUtils.__Global.SetLength(ref FG, 0);
                SBUtils.__Global.SetLength(ref FY, 0);
                throw;
            }
        }

        /// <summary>
        /// Returns the owned object itself; Destroy frees it, so the reference is not usable
        /// afterwards.
        /// </summary>
        public SBPublicKeyCrypto.TElDSAKeyMaterial DSAKeyMaterial
        {
            get { return FDSAKeyMaterial; }
        }

        public byte[] P
        {
            get { return FP; }
        }

        public byte[] Q
        {
            get { return FQ; }
        }

        public byte[] G
        {
            get { return FG; }
        }

        public byte[] Y
        {
            get { return FY; }
        }

        public byte[] J
        {
            get { return FJ; }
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
        /// Returns the shared MetaClass instance.
        /// </summary>
        public override TElXMLKeyInfoData.MetaClass GetMetaClass()  { return TElXMLKeyInfoDSAData.MetaClass.fInstance; }
    }
}
