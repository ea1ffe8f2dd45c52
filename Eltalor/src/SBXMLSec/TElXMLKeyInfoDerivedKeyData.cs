/*
 * Models an XML Encryption 1.1 DerivedKey element. It parses and writes the element, keeps its Id,
 * Type and Recipient attributes and its DerivedKeyName and MasterKeyName texts, and owns a key
 * derivation method object plus the symmetric key material that derivation fills. LoadFromXML
 * picks a ConcatKDF or PBKDF2 method from the Algorithm URI and lets that method parse its own
 * child. SaveToXML asks the current method to serialize itself. Derive feeds a shared secret
 * through that method into FKey, GenerateIV adds an IV to the same key material, and Destroy frees
 * the key, the method and all strings.
 */
using System;
using SBUtils;
using SBStrUtils;
using SBCryptoProv;
using SBSymmetricCrypto;
using SBXMLCore;
using SBXMLDefs;
using SBXMLUtils;

namespace SBXMLSec
{
    internal class TElXMLKeyInfoDerivedKeyData : TElXMLKeyInfoData
    {
        /// <summary>
        /// Key material that Derive fills. Each constructor creates it and Destroy frees it, so any
        /// object assigned through Key becomes owned here.
        /// </summary>
        protected internal TElSymmetricKeyMaterial FKey;
        protected internal string FDerivedKeyName;
        protected internal string FMasterKeyName;
        protected internal string FRecipient;
        protected internal string FId;
        protected internal string FType;
        /// <summary>
        /// Both constructors default this to a ConcatKDF method. SetKeyDerivationMethod or
        /// LoadFromXML replaces it.
        /// </summary>
        protected internal TElXMLKeyInfoKeyDerivationMethod FKeyDerivationMethod;

        /// <summary>
        /// Frees the current method before storing the new one. This object therefore takes
        /// ownership of KDMethod, and the caller must not keep using the previous method.
        /// </summary>
        protected internal void SetKeyDerivationMethod(TElXMLKeyInfoKeyDerivationMethod KDMethod)
        {
            if (FKeyDerivationMethod != null)
            {
                // FreeAndNil works on a ref object, so the field goes through a local and the
                // nulled value is written back before the new method is assigned.
                object o = FKeyDerivationMethod;
			    SBUtils.__Global.FreeAndNil(ref o);
                FKeyDerivationMethod = (TElXMLKeyInfoKeyDerivationMethod)o;
            }

            FKeyDerivationMethod = KDMethod;
        }

        protected internal override void LoadFromXML(TElXMLDOMNode Element)
        {
            if (Element == null)
                throw new EElXMLError(725003, "No XML element available.");

            // The element must be a DerivedKey element. The namespace test passes when either the
            // xenc11 namespace URI matches or the prefix is xenc11.
            if (!(Element is TElXMLDOMElement) || (Element.LocalName != "DerivedKey") || ((Element.NamespaceURI != 
                    "http://www.w3.org/2009/xmlenc11#") && (Element.Prefix != "xenc11"))) throw new 
                    EElXMLError(725009, "Invalid XML element.");

            FId = ((TElXMLDOMElement)Element).GetAttribute("Id");
            FType = ((TElXMLDOMElement)Element).GetAttribute("Type");
            FRecipient = ((TElXMLDOMElement)Element).GetAttribute("Recipient");

            TElXMLDOMNode N = Element.FirstChild;
            while (N != null)
            {
                // Only element nodes (type 1) in the xenc11 namespace or with the xenc11 prefix
                // are examined. Text, comments and elements from other namespaces are skipped,
                // while an unknown xenc11 child name throws.
                if ((N.NodeType == 1) && ((N.NamespaceURI == "http://www.w3.org/2009/xmlenc11#") || 
                        (N.Prefix == "xenc11")))
                {
                	if (N.LocalName == "KeyDerivationMethod") 
                	{
                        string Algorithm = ((TElXMLDOMElement)N).GetAttribute("Algorithm");
                        // The Algorithm URI chooses the concrete method class. Any other URI
                        // throws before a method is asked to parse anything.
                        if (SBStrUtils.__Global.StringEquals(Algorithm, "http://www.w3.org/2009/xmlenc11#ConcatKDF"))
                            FKeyDerivationMethod = new TElXMLKeyInfoConcatKDFDerivationMethod();
                        else if (SBStrUtils.__Global.StringEquals(Algorithm, "http://www.w3.org/2009/xmlenc11#pbkdf2"))
                            FKeyDerivationMethod = new TElXMLKeyInfoPBKDF2DerivationMethod();
                        else
                            throw new EElXMLError(725009, "Invalid XML element.");
                        
                        // The new method parses its own parameters from the KeyDerivationMethod
                        // element. If several such children appear, the method from the last one
                        // is kept.
                        FKeyDerivationMethod.LoadFromXML((TElXMLDOMElement)N);
                	}
                    else
                    	if (N.LocalName == "DerivedKeyName") 
                    		FDerivedKeyName = ((TElXMLDOMElement)N).TextContent;
                        else
                            if (N.LocalName == "MasterKeyName")
                                FMasterKeyName = ((TElXMLDOMElement)N).TextContent;
                            else
                                throw new EElXMLError(725009, "Invalid XML element.");            
                }

                N = N.NextSibling;
            }
        }

        protected internal override TElXMLDOMNode SaveToXML(TElXMLDOMDocument Document,
            TElXMLCustomFormatter Formatter = null)
        {
            if (Document == null)
                throw new EElXMLError(725002, "No XML document available.");

            // The element is created in the xenc11 namespace, and AddPrefixes attaches the xenc11
            // prefix to it. The child elements below are created in the same namespace.
            var Result = Document.CreateElementNS("http://www.w3.org/2009/xmlenc11#", "DerivedKey");
            SBXMLUtils.__Global.AddPrefixes((TElXMLDOMElement)Result, "xenc11", "http://www.w3.org/2009/xmlenc11#");
            // Each optional attribute is written only when its string is non-empty; a null string
            // counts as empty here.
            if ((FId != null ? FId.Length : 0) > 0)
                ((TElXMLDOMElement)Result).SetAttribute("Id", FId);

            if ((FType != null ? FType.Length : 0) > 0)
                ((TElXMLDOMElement)Result).SetAttribute("Type", FType);

            if ((FRecipient != null ? FRecipient.Length : 0) > 0)
                ((TElXMLDOMElement)Result).SetAttribute("Recipient", FRecipient);

            // The derivation method is always serialized first. The optional DerivedKeyName and
            // MasterKeyName children follow in that order.
            var El = FKeyDerivationMethod.SaveToXML(Document, Formatter);
            Result.AppendChild(El);

            if (!SBStrUtils.__Global.StringIsEmpty(FDerivedKeyName))
            {
                El = Document.CreateElementNS("http://www.w3.org/2009/xmlenc11#", "DerivedKeyName");
                El.TextContent = FDerivedKeyName;
                Result.AppendChild(El);
            }

            if (!SBStrUtils.__Global.StringIsEmpty(FMasterKeyName))
            {
                El = Document.CreateElementNS("http://www.w3.org/2009/xmlenc11#", "MasterKeyName");
                El.TextContent = FMasterKeyName;
                Result.AppendChild(El);
            }

            return Result;
        }

        public TElXMLKeyInfoDerivedKeyData(bool OwnResources) : base(OwnResources)
        {
            // This constructor gives the key material no crypto provider, while the other one
            // passes Manager and Prov through. Both start with a ConcatKDF method and the same
            // string defaults.
            FKey = new TElSymmetricKeyMaterial((TElCustomCryptoProvider)null);
            FKeyDerivationMethod = new TElXMLKeyInfoConcatKDFDerivationMethod();
            FDerivedKeyName = SBXMLDefs.__Global.EmptyXMLString;
            FMasterKeyName = SBXMLDefs.__Global.EmptyXMLString;
            FRecipient = SBXMLDefs.__Global.EmptyXMLString;
            FId = SBXMLDefs.__Global.EmptyXMLString;
            FType = SBXMLDefs.__Global.EmptyXMLString;
        }

        public TElXMLKeyInfoDerivedKeyData(bool AOwnResources, TElCustomCryptoProviderManager Manager,
            TElCustomCryptoProvider Prov) : base(AOwnResources, Manager, Prov)
        {
            FKey = new TElSymmetricKeyMaterial(Manager, Prov);
            FKeyDerivationMethod = new TElXMLKeyInfoConcatKDFDerivationMethod();
            FDerivedKeyName = SBXMLDefs.__Global.EmptyXMLString;
            FMasterKeyName = SBXMLDefs.__Global.EmptyXMLString;
            FRecipient = SBXMLDefs.__Global.EmptyXMLString;
            FId = SBXMLDefs.__Global.EmptyXMLString;
            FType = SBXMLDefs.__Global.EmptyXMLString;
        }

        /// <summary>
        /// Frees the owned key material and derivation method, and FreeAndNil leaves both fields
        /// null. It then releases the strings and lets the base class clean up last.
        /// </summary>
        public override void Destroy()
        {
            object o = FKey;
		    SBUtils.__Global.FreeAndNil(ref o);
            FKey = (TElSymmetricKeyMaterial)o;
            o = FKeyDerivationMethod;
		    SBUtils.__Global.FreeAndNil(ref o);
            FKeyDerivationMethod = (TElXMLKeyInfoKeyDerivationMethod)o;
            SBUtils.__Global.ReleaseString(ref FDerivedKeyName);
            SBUtils.__Global.ReleaseString(ref FMasterKeyName);
            SBUtils.__Global.ReleaseString(ref FRecipient);
            SBUtils.__Global.ReleaseString(ref FId);
            SBUtils.__Global.ReleaseString(ref FType);
            base.Destroy();
        }

        public void Derive(byte[] SharedSecret, int KeyDataLen)
        {
            // Only the ConcatKDF and PBKDF2 method classes are accepted. Any other subclass
            // assigned through KeyDerivationMethod throws here instead of deriving.
            if (!(FKeyDerivationMethod is TElXMLKeyInfoConcatKDFDerivationMethod) && !(FKeyDerivationMethod is 
                    TElXMLKeyInfoPBKDF2DerivationMethod))
                throw new EElXMLError(726042, "Specified key derivation method is not supported");
            
            // SharedSecret and KeyDataLen are handed unchanged to the method's Derive, and its
            // result replaces FKey.Key.
            FKey.Key = FKeyDerivationMethod.Derive(SharedSecret, KeyDataLen);
        }

        public void GenerateIV(int IVLen)
        {
            // Adds an IV to the same key material that Derive fills. IVLen is passed through
            // unchanged.
            FKey.GenerateIV(IVLen);    
        }

        public TElSymmetricKeyMaterial Key
        {
            get
            {
                return FKey;
            }
            set
            {
                // Replaces the key without freeing the previous one. Destroy will free the object
                // assigned here.
                FKey = value;
            }
        }

        public string DerivedKeyName
        {
        	get
        	{
        		return FDerivedKeyName;
        	}
        	set
        	{
        		FDerivedKeyName = value;
        	}
        }

        public string MasterKeyName
        {
        	get
        	{
        		return FMasterKeyName;
        	}
        	set
        	{
        		FMasterKeyName = value;
        	}
        }

        public string Recipient
        {
        	get
        	{
        		return FRecipient;
        	}
        	set
        	{
        		FRecipient = value;
        	}
        }

        public string Id
        {
        	get
        	{
        		return FId;
        	}
        	set
        	{
        		FId = value;
        	}
        }

        public string AType
        {
        	get
        	{
        		return FType;
        	}
        	set
        	{
        		FType = value;
        	}
        }

        public TElXMLKeyInfoKeyDerivationMethod KeyDerivationMethod
        {
            get
            {
                return FKeyDerivationMethod;
            }
            set
            {
                // Goes through SetKeyDerivationMethod, so assigning a new method frees the
                // previous one.
                SetKeyDerivationMethod(value);
            }
        }

		public override TElXMLKeyInfoData.MetaClass GetMetaClass() { return MetaClass.fInstance; }

		public class MetaClass : TElXMLKeyInfoData.MetaClass
		{
			internal static readonly MetaClass fInstance;

			public new static MetaClass Instance { get { return fInstance; } }

			public override System.Type ActualType { get { return typeof(TElXMLKeyInfoDerivedKeyData); } }

			public override object @new(bool OwnResources)
			{
				return new TElXMLKeyInfoDerivedKeyData(OwnResources);
			}

			public override object @new(bool AOwnResources, TElCustomCryptoProviderManager Manager,
				TElCustomCryptoProvider Prov)
			{
				return new TElXMLKeyInfoDerivedKeyData(AOwnResources, Manager, Prov);
			}

			static MetaClass()
			{
				fInstance = new MetaClass();
			}
		}
	}
}
