/*
 * Represents an RSA public key as the XML Signature KeyValue/RSAKeyValue element, keeping the
 * modulus and exponent as byte arrays next to an RSA key material object. LoadFromXML reads the
 * base64 Modulus and Exponent, encodes them as an RSA public key and loads that into the key
 * material. SaveToXML writes only the stored arrays back out. After the key material is changed
 * directly, Update must run before SaveToXML, because Update is what copies the public values into
 * those arrays. Destroy frees the key material and releases both arrays.
 */
using System;
using SBUtils;
using SBConstants;
using SBCryptoProv;
using SBPublicKeyCrypto;
using SBRSA;
using SBXMLCore;
using SBXMLDefs;
using SBXMLUtils;

namespace SBXMLSec
{
    internal class TElXMLKeyInfoRSAData : TElXMLKeyInfoAsymmetricData
    {
        /// <summary>
        /// Owned RSA key object, created in each constructor and freed in Destroy. LoadFromXML
        /// fills it and Update reads from it.
        /// </summary>
        protected internal TElRSAKeyMaterial FRSAKeyMaterial;
        protected internal byte[] FExponent;
        protected internal byte[] FModulus;

        protected internal override void LoadFromXML(TElXMLDOMNode Element)
        {
        	byte[] Buf = null;
            // Both arrays are cleared first, so a load that fails partway never keeps the
            // previously loaded values.
            SBUtils.__Global.SetLength(ref FModulus, 0);
            SBUtils.__Global.SetLength(ref FExponent, 0);

            if (Element == null)
                throw new EElXMLError(725003, "No XML element available.");

            // The element must be KeyValue in the xmldsig namespace or carry the ds prefix.
            // RSAKeyValue must then be found as one of its children.
            if (!(Element is TElXMLDOMElement) || (Element.LocalName != "KeyValue") || ((Element.
                    NamespaceURI != "http://www.w3.org/2000/09/xmldsig#") && (Element.Prefix != "ds"))) throw new EElXMLError(725009, 
                    "Invalid XML element.");

            TElXMLDOMElement RSAKeyElement= __Global.FindChildElementSig(
                (TElXMLDOMElement)Element, "RSAKeyValue");
            if (RSAKeyElement == null)
                throw new EElXMLError(725010, "XML element '{0}' not found.", "RSAKeyValue");

            try
            {
                TElXMLDOMNode N = RSAKeyElement.FirstChild;

                while (N != null)
                {
                    // Inside RSAKeyValue only Modulus and Exponent elements are accepted. Text
                    // (type 3) and comment (type 8) nodes are skipped, and any other node type or
                    // element name throws.
                    if ((N.NodeType == 1) && ((N.NamespaceURI == 
                            "http://www.w3.org/2000/09/xmldsig#") || (N.Prefix == "ds")))
                    {
                        // Each value is read with GetStrictTextFromXMLElement and then
                        // base64-decoded. A repeated element overwrites the earlier value.
                        if (N.LocalName == "Modulus")
                            FModulus = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.
						        GetStrictTextFromXMLElement((TElXMLDOMElement)N));
                        else
                            if (N.LocalName == "Exponent")
                                FExponent = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.
                                    GetStrictTextFromXMLElement((TElXMLDOMElement)N));
                    	else
                            throw new EElXMLError(725009, "Invalid XML element.");
                    }
                    else
                        if (!((N.NodeType == 3)) && (N.NodeType != 8)) 
                            throw new EElXMLError(725008, "Invalid XML node.");

                    N = N.NextSibling;
                }

                // Both values must be present and non-empty, or the element is rejected before any
                // encoding is tried.
                if (((FModulus != null ? FModulus.Length : 0) <= 0) || ((FExponent != null ? FExponent.Length
                        : 0) <= 0))
                    throw new EElXMLError(725009, "Invalid XML element.");
                
                // EncodePublicKey is called twice. The first call, made with Buf still null and
                // its result ignored, serves to set BufLen. The buffer is then sized to BufLen,
                // and the second call does the real encoding and must succeed.
                int BufLen = 0;
                SBRSA.__Global.EncodePublicKey(FModulus, FExponent,
                    SBConstants.__Global.SB_OID_RSAENCRYPTION, ref Buf, ref BufLen, false);
                
                SBUtils.__Global.SetLength(ref Buf, BufLen);
                if (!SBRSA.__Global.EncodePublicKey(FModulus, FExponent,
                        SBConstants.__Global.SB_OID_RSAENCRYPTION, ref Buf, ref BufLen, 
                        false))
                    throw new EElPublicKeyCryptoError(725761, "Invalid public key");

                // The encoded buffer is binary, so PEM handling is switched off before it is
                // loaded as the public key.
                FRSAKeyMaterial.PEMEncode = false;
                FRSAKeyMaterial.LoadPublic(Buf, 0, BufLen);            
            }
            finally
            {
                // The temporary encoding buffer is released whether or not the load succeeds.
                SBUtils.__Global.ReleaseArray(ref Buf);
            }
        }
        
        protected internal override TElXMLDOMNode SaveToXML(TElXMLDOMDocument Document, 
            TElXMLCustomFormatter Formatter = null)
        {
            if (Document == null)
                throw new EElXMLError(725002, "No XML document available.");

            string LModulus = null;
            string LExponent = null;

            try
            {
                // Both arrays pass through ToCryptoBinary before base64 encoding. The resulting
                // strings are released in the finally block.
                LModulus = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FModulus));
                LExponent = SBXMLUtils.__Global.ConvertToBase64String(__Global.ToCryptoBinary(FExponent));

                TElXMLDOMElement Result = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "KeyValue");
                TElXMLDOMElement El = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "RSAKeyValue");

                // With a formatter, Result is pushed before the children are added and popped
                // before RSAKeyValue is attached to it. The children go through
                // AppendElementWithText with 1 as its last argument. Without a formatter, text and
                // elements are attached directly.
                if (Formatter != null)
                    Formatter.Push(Result);

                TElXMLDOMElement El2 = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "Modulus");
                if (Formatter != null)
                    Formatter.AppendElementWithText(El, El2, LModulus, 1);
                else
                {
                    SBXMLUtils.__Global.AddTextToXMLElement(LModulus, El2);
                    El.AppendChild(El2);
                }

                El2 = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "Exponent");
                if (Formatter != null)
                    Formatter.AppendElementWithText(El, El2, LExponent, 1);
                else
                {
                    SBXMLUtils.__Global.AddTextToXMLElement(LExponent, El2);
                    El.AppendChild(El2);
                }

                if (Formatter != null)
                {
                    Formatter.Pop();
                    Formatter.AppendElement(Result, El);
                }
                else
                    Result.AppendChild(El);

                return Result;
            }
            finally
            {
                SBUtils.__Global.ReleaseString(ref LModulus);
                SBUtils.__Global.ReleaseString(ref LExponent);
            }
        }

        public TElXMLKeyInfoRSAData(bool OwnResources) : base(OwnResources)
        {
            FRSAKeyMaterial = new TElRSAKeyMaterial();

            SBUtils.__Global.SetLength(ref FModulus, 0);
            SBUtils.__Global.SetLength(ref FExponent, 0);
        }

        public TElXMLKeyInfoRSAData(bool AOwnResources, TElCustomCryptoProviderManager Manager, 
            TElCustomCryptoProvider Prov) : base(AOwnResources, Manager, Prov)
        {
            FRSAKeyMaterial = new TElRSAKeyMaterial(Manager, Prov);
            SBUtils.__Global.SetLength(ref FModulus, 0);
            SBUtils.__Global.SetLength(ref FExponent, 0);
        }

        public override void Destroy()
        {
			object o = FRSAKeyMaterial;
			SBUtils.__Global.FreeAndNil(ref o);
            FRSAKeyMaterial = (TElRSAKeyMaterial)o;
            SBUtils.__Global.ReleaseArray(ref FModulus);
            SBUtils.__Global.ReleaseArray(ref FExponent);
            base.Destroy();
        }

        /// <summary>
        /// Copies the current public modulus and exponent out of the key material. If either read
        /// fails, both arrays are cleared before the exception is rethrown, so a failed update
        /// cannot leave a new modulus beside an old exponent.
        /// </summary>
        public void Update()
        {
            try
            {
                FModulus = SBUtils.__Global.CloneArray(FRSAKeyMaterial.PublicModulus);
                FExponent = SBUtils.__Global.CloneArray(FRSAKeyMaterial.PublicExponent);
            }
            catch (Exception)
            {
                SBUtils.__Global.SetLength(ref FModulus, 0);
                SBUtils.__Global.SetLength(ref FExponent, 0);
                throw;
            }
        }

        /// <summary>
        /// Returns the owned key material itself, and the Exponent and Modulus getters likewise
        /// return the stored arrays.
        /// </summary>
        public TElRSAKeyMaterial RSAKeyMaterial
        {
            get
            {
                return FRSAKeyMaterial;
            }
        }

        public byte[] Exponent
        {
            get
            {
                return FExponent;
            }
        }

        public byte[] Modulus
        {
            get
            {
                return FModulus;
            }
        }
        
		public override TElXMLKeyInfoData.MetaClass GetMetaClass() { return MetaClass.fInstance; }

		public class MetaClass : TElXMLKeyInfoAsymmetricData.MetaClass
		{
			internal static readonly new MetaClass fInstance;

			public new static MetaClass Instance { get { return fInstance; } }

			public override System.Type ActualType { get { return typeof(TElXMLKeyInfoRSAData); } }

			public override object @new(bool OwnResources)
			{
				return new TElXMLKeyInfoRSAData(OwnResources);
			}

			public override object @new(bool AOwnResources, TElCustomCryptoProviderManager Manager, 
				TElCustomCryptoProvider Prov)
			{
				return new TElXMLKeyInfoRSAData(AOwnResources, Manager, Prov);
			}

			static MetaClass()
			{
				fInstance = new MetaClass();
			}
		}
	}
}
