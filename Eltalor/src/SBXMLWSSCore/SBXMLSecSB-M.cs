/*
 * Reads and writes the WS-Security KeyIdentifier and SecurityTokenReference elements and the XML
 * Encryption EncryptedData element, each moving between private fields and a DOM element through
 * LoadFromXML and SaveToXML. A SecurityTokenReference always holds a Reference object and a
 * KeyIdentifier object and may hold an embedded node, and its FReferenceType value picks which of
 * them is written out. EncryptedData builds on the shared encrypted-type base. It adds one
 * EncryptedKey, which is created on first access. When loading, the key is taken from the KeyInfo
 * list or from a direct child element. When saving, it is written inside a KeyInfo element, which
 * is added if the base output has none. The SBXMLEnc globals supply that unit's error codes,
 * message texts and key-wrap IV bytes.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using SBConstants;
using SBTypes;
using SBUtils;
using SBStrUtils;
using SBTimeConversions;
using SBDataStructures;
using SBDataStructures2;
using SBStringList;
using SBCryptoProv;
using SBCrypto;
using SBASN1Tree;
using SBASN1;
using SBBinConverters;
using SBAlgorithmIdentifier;
using SBX509;
using SBX520Attributes;
using SBAttCertAttributes;
using SBAttCertCommon;
using SBPublicKeyCrypto;
using SBDigitalSignature;
using SBPKCS7Utils;
using SBDigSigHelper;
using SBX509Ext;
using SBX509Utils;
using SBCertValidation;
using SBWinCertStorage;
using SBCB;
using SBPKCS7;
using SBASN1Parser;
using SBASN1Tag;
using SBEncryptionAlgHelper;
using SBMessageDigest;
using SBCustomCertStorage;
using SBURIUtils;
using SBXMLCustomElement;
using SBXMLTransform;
using SBXMLDefs;
using SBXMLURIUtils;
using SBXMLX509Data;
using SBXMLSec;
using SBXMLUtils;
using SBHashFunction;
using SBXMLBaseCrypt;

namespace SBXMLWSSCore
{
	/// <summary>
	/// Holds one wsse:KeyIdentifier: its base64 text content, plus the optional wsu Id,
	/// EncodingType and ValueType attributes.
	/// </summary>
	internal class TElXMLWSSEKeyIdentifier : SBXMLCore.TElXMLCustomElement
	{
		/// <summary>
		/// Raw base64 text exactly as read or as it will be written; the Data property converts it
		/// to and from bytes on each access.
		/// </summary>
		protected internal string FValue;
		protected internal string FID;
		protected internal string FEncodingType;
		protected internal string FValueType;

		/// <summary>
		/// Decodes FValue on every call with no caching, so text that is not valid base64 only
		/// shows up as a problem here, not in LoadFromXML.
		/// </summary>
		protected internal byte[] GetData()
		{
			return SBXMLUtils.__Global.ConvertFromBase64String(FValue);
		}
		
		/// <summary>
		/// Besides encoding the bytes, it stamps EncodingType with the Base64Binary URI so the
		/// saved element declares its encoding; ValueType is left as it was.
		/// </summary>
		protected internal void SetData(byte[] AValue)
		{
			FValue = SBXMLUtils.__Global.ConvertToBase64String(AValue);
			FEncodingType = @"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary";
		}

		public override void Destroy()
		{
			SBUtils.__Global.ReleaseString(ref FID);
			SBUtils.__Global.ReleaseString(ref FValueType);
			SBUtils.__Global.ReleaseString(ref FEncodingType);
			SBUtils.__Global.ReleaseString(ref FValue);
			base.Destroy();
		}

		public override void Clear()
		{
			base.Clear();
			// All four strings go back to EmptyXMLString, which SaveToXML treats as absent because
			// it only writes non-empty values.
			FID = SBXMLDefs.__Global.EmptyXMLString;
			FValueType = SBXMLDefs.__Global.EmptyXMLString;
			FEncodingType = SBXMLDefs.__Global.EmptyXMLString;
			FValue = SBXMLDefs.__Global.EmptyXMLString;
		}

		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			// Clear runs before any check, so an element that is rejected below still leaves this
			// object emptied.
			Clear();
			if (Element == null)
			{
				throw new EElXMLWSSError(725003, "No XML element available.");
			}
			// Local name and namespace URI must both match exactly; the prefix is not looked at.
			if (Element.LocalName != @"KeyIdentifier" || Element.NamespaceURI != @"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")
			{
				throw new EElXMLWSSError(725009, "Invalid XML element.");
			}
			FXMLElement = Element;
			// The wsu Id is read through WSUGetElementId, the same helper pair SaveToXML uses to
			// write it back.
			FID = SBXMLWSSCore.__Global.WSUGetElementId(FXMLElement);
			FEncodingType = FXMLElement[@"EncodingType"];
			FValueType = FXMLElement[@"ValueType"];
			// The text is kept undecoded; GetData decodes it only when asked.
			FValue = SBXMLUtils.__Global.GetStrictTextFromXMLElement(Element);
		}

		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			if (Document == null)
			{
				throw new EElXMLWSSError(725002, "No XML document available.");
			}
			// FXMLElement is repointed at the newly built element, replacing any element kept from
			// an earlier load.
			SBXMLCore.TElXMLDOMElement Result = Document.CreateElementNS(@"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd", @"KeyIdentifier");
			FXMLElement = Result;
			// Null and empty values are both skipped, so e.g. an ID of "" writes no Id attribute
			// at all.
			if (((FID != null) ? FID.Length : 0) > 0)
			{
				SBXMLWSSCore.__Global.WSUSetElementId(FXMLElement, FID);
			}
			if (((FEncodingType != null) ? FEncodingType.Length : 0) > 0)
			{
				FXMLElement[@"EncodingType"] = FEncodingType;
			}
			if (((FValueType != null) ? FValueType.Length : 0) > 0)
			{
				FXMLElement[@"ValueType"] = FValueType;
			}
			if (((FValue != null) ? FValue.Length : 0) > 0)
			{
				// With a formatter the text goes through Formatter.AppendText; without one it is
				// added straight to the element.
				if (Formatter != null)
				{
					Formatter.AppendText(Result, FValue, SBXMLDefs.XMLTextType.xtText);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FValue, Result);
				}
			}
			return Result;
		}

		public byte[] Data
		{
			get
			{
				TElXMLWSSEKeyIdentifier _this = this;
				return _this.GetData();
			}
			set
			{
				TElXMLWSSEKeyIdentifier _this = this;
				_this.SetData(value);
			}
		}

		/// <summary>
		/// Assigning Value sets the raw text only and does not touch EncodingType, unlike the Data
		/// setter.
		/// </summary>
		public string Value
		{
			get
			{
				return FValue;
			}

			set
			{
				FValue = value;
			}
		}

		public string ID
		{
			get
			{
				return FID;
			}

			set
			{
				FID = value;
			}
		}

		public string ValueType
		{
			get
			{
				return FValueType;
			}

			set
			{
				FValueType = value;
			}
		}

		public string EncodingType
		{
			get
			{
				return FEncodingType;
			}

			set
			{
				FEncodingType = value;
			}
		}
	}
	/// <summary>
	/// Key-info item for a wsse:SecurityTokenReference. It carries an Id, TokenType and Usage
	/// attributes and one child, chosen by FReferenceType: 1 for Reference, 2 for KeyIdentifier, 3
	/// for Embedded, and 0 when no known child was found.
	/// </summary>
	internal class TElXMLWSSESecurityTokenReference : SBXMLSec.TElXMLKeyInfoData
	{
		protected internal TElXMLWSSEReference FReference;
		protected internal TElXMLWSSEKeyIdentifier FKeyIdentifier;
		/// <summary>
		/// Copy of the Embedded element. It is freed by Clear and Destroy only while FOwnResources
		/// is true; otherwise it is just dropped.
		/// </summary>
		protected internal SBXMLCore.TElXMLDOMNode FEmbeddedNode;
		protected internal string FID;
		protected internal string FTokenType;
		protected internal string FUsage;
		protected internal short FReferenceType;

		/// <summary>
		/// Both constructors set up the same empty state; the second also hands the crypto provider
		/// manager and provider to the base class.
		/// </summary>
		public TElXMLWSSESecurityTokenReference(bool OwnResources) : base(OwnResources)
		{
			FReference = new TElXMLWSSEReference();
			FKeyIdentifier = new TElXMLWSSEKeyIdentifier();
			FEmbeddedNode = null;
			FID = SBXMLDefs.__Global.EmptyXMLString;
			FTokenType = SBXMLDefs.__Global.EmptyXMLString;
			FUsage = SBXMLDefs.__Global.EmptyXMLString;
			FReferenceType = 0;
		}

		public TElXMLWSSESecurityTokenReference(bool AOwnResources, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider Prov) : base(AOwnResources, Manager, Prov)
		{
			FReference = new TElXMLWSSEReference();
			FKeyIdentifier = new TElXMLWSSEKeyIdentifier();
			FEmbeddedNode = null;
			FID = SBXMLDefs.__Global.EmptyXMLString;
			FTokenType = SBXMLDefs.__Global.EmptyXMLString;
			FUsage = SBXMLDefs.__Global.EmptyXMLString;
			FReferenceType = 0;
		}

		public override void Destroy()
		{
			object tmpObject;
			// Reference and KeyIdentifier are always created by the constructors, so they are
			// always freed here, whatever FOwnResources says.
			tmpObject = FReference; SBUtils.__Global.FreeAndNil(ref tmpObject); FReference = (TElXMLWSSEReference)tmpObject;
			tmpObject = FKeyIdentifier; SBUtils.__Global.FreeAndNil(ref tmpObject); FKeyIdentifier = (TElXMLWSSEKeyIdentifier)tmpObject;
			if (FOwnResources)
			{
				tmpObject = FEmbeddedNode; SBUtils.__Global.FreeAndNil(ref tmpObject); FEmbeddedNode = (SBXMLCore.TElXMLDOMNode)tmpObject;
			}
			else
			{
				FEmbeddedNode = null;
			}
			SBUtils.__Global.ReleaseString(ref FID);
			SBUtils.__Global.ReleaseString(ref FTokenType);
			SBUtils.__Global.ReleaseString(ref FUsage);
			base.Destroy();
		}

		/// <summary>
		/// The child Reference and KeyIdentifier objects are cleared in place, not recreated, so
		/// objects obtained earlier from the Reference and KeyIdentifier properties remain the ones
		/// in use.
		/// </summary>
		public void Clear()
		{
			FReference.Clear();
			FKeyIdentifier.Clear();
			if (FOwnResources)
			{
				object tmpObject;
				tmpObject = FEmbeddedNode; SBUtils.__Global.FreeAndNil(ref tmpObject); FEmbeddedNode = (SBXMLCore.TElXMLDOMNode)tmpObject;
			}
			else
			{
				FEmbeddedNode = null;
			}
			FID = SBXMLDefs.__Global.EmptyXMLString;
			FTokenType = SBXMLDefs.__Global.EmptyXMLString;
			FUsage = SBXMLDefs.__Global.EmptyXMLString;
			FReferenceType = 0;
		}

		protected internal override void LoadFromXML(SBXMLCore.TElXMLDOMNode Element)
		{
			TElXMLWSSESecurityTokenReference _this = this;
			// Clearing first means an element rejected below leaves this object empty, with
			// FReferenceType back at 0.
			_this.Clear();
			if (Element == null)
			{
				throw new EElXMLWSSError(725003, "No XML element available.");
			}
			
			// Check if valid element
			if (!(Element is SBXMLCore.TElXMLDOMElement) || Element.LocalName != @"SecurityTokenReference" || Element.NamespaceURI != @"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")
			{
				throw new EElXMLWSSError(725009, "Invalid XML element.");
			}
			// Id, TokenType and Usage come from attributes; a missing attribute gives whatever the
			// element indexer returns for it.
			FID = SBXMLWSSCore.__Global.WSUGetElementId(Element as SBXMLCore.TElXMLDOMElement);
			FTokenType = (Element as SBXMLCore.TElXMLDOMElement)["TokenType"];
			FUsage = (Element as SBXMLCore.TElXMLDOMElement)["Usage"];
			// Children are scanned in document order, and only element nodes in the wsse namespace
			// with one of three local names count. The first match wins and ends the loop. For
			// example, a Reference followed by a KeyIdentifier gives type 1, and the KeyIdentifier
			// is never loaded; with no match the type stays 0.
			SBXMLCore.TElXMLDOMNode ChildNode = (Element as SBXMLCore.TElXMLDOMNode).FirstChild;
			while (ChildNode != null)
			{
				if (ChildNode.NodeType == SBXMLDefs.__Global.XML_ELEMENT_NODE && ChildNode.NamespaceURI == @"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")
				{
					if (ChildNode.LocalName == @"Reference")
					{
						FReference.LoadFromXML(ChildNode as SBXMLCore.TElXMLDOMElement);
						FReferenceType = 1;
						break;
					}
					else if (ChildNode.LocalName == @"KeyIdentifier")
					{
						FKeyIdentifier.LoadFromXML(ChildNode as SBXMLCore.TElXMLDOMElement);
						FReferenceType = 2;
						break;
					}
					else if (ChildNode.LocalName == @"Embedded")
					{
						// The whole Embedded element is deep-cloned. Setting FOwnResources to true
						// makes Clear and Destroy free that clone, even if the object was
						// constructed without ownership.
						FEmbeddedNode = ChildNode.CloneNode(true);
						FOwnResources = true;
						FReferenceType = 3;
						break;
					}
				}
				ChildNode = ChildNode.NextSibling;
			}
		}

		/// <summary>
		/// The element is built with its non-empty attributes, then one child chosen by
		/// FReferenceType; type 0 or any other value yields an element with no child.
		/// </summary>
		protected internal override SBXMLCore.TElXMLDOMNode SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter = null)
		{
			if (Document == null)
			{
				throw new EElXMLWSSError(725002, "No XML document available.");
			}
			
			// Build enclosing element tag
			SBXMLCore.TElXMLDOMNode Result = Document.CreateElementNS(@"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd", @"SecurityTokenReference");
			if (((FID != null) ? FID.Length : 0) > 0)
			{
				SBXMLWSSCore.__Global.WSUSetElementId(Result as SBXMLCore.TElXMLDOMElement, FID);
			}
			if (((FTokenType != null) ? FTokenType.Length : 0) > 0)
			{
				(Result as SBXMLCore.TElXMLDOMElement)[@"TokenType"] = FTokenType;
			}
			if (((FUsage != null) ? FUsage.Length : 0) > 0)
			{
				(Result as SBXMLCore.TElXMLDOMElement)[@"Usage"] = FUsage;
			}
			if (FReferenceType == 1)
			{
				if (Formatter != null)
				{
					// The formatter path lets the formatter serialize the child object into
					// Result; the plain path saves it and appends the returned element.
					Formatter.AppendElement(Result as SBXMLCore.TElXMLDOMElement, FReference, Document);
				}
				else
				{
					Result.AppendChild(FReference.SaveToXML(Document, Formatter));
				}
			}
			else if (FReferenceType == 2)
			{
				if (Formatter != null)
				{
					Formatter.AppendElement(Result as SBXMLCore.TElXMLDOMElement, FKeyIdentifier, Document);
				}
				else
				{
					Result.AppendChild(FKeyIdentifier.SaveToXML(Document, Formatter));
				}
			}
			else if (FReferenceType == 3)
			{
				// A new Embedded element is built, and only the stored node's children are
				// deep-cloned into Document; the stored element's own attributes are not carried
				// over. When FEmbeddedNode is null an empty Embedded is written, and the formatter
				// is not used in this branch.
				SBXMLCore.TElXMLDOMElement EmbeddedElement;
				EmbeddedElement = Document.CreateElementNS(@"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd", @"Embedded");
				if (FEmbeddedNode != null)
				{
					SBXMLCore.TElXMLDOMNode ChildNode = FEmbeddedNode.FirstChild;
					while (ChildNode != null)
					{
						EmbeddedElement.AppendChild(ChildNode.CloneNode(true, Document));
						ChildNode = ChildNode.NextSibling;
					}
				}
				Result.AppendChild(EmbeddedElement);
			}
			return Result;
		}

		public string ID
		{
			get
			{
				return FID;
			}

			set
			{
				FID = value;
			}
		}

		public string TokenType
		{
			get
			{
				return FTokenType;
			}

			set
			{
				FTokenType = value;
			}
		}

		public string Usage
		{
			get
			{
				return FUsage;
			}

			set
			{
				FUsage = value;
			}
		}

		public short ReferenceType
		{
			get
			{
				return FReferenceType;
			}

			set
			{
				// Setting the type only changes which stored part SaveToXML writes; it does not
				// load or check that part.
				FReferenceType = value;
			}
		}

		public TElXMLWSSEReference Reference
		{
			get
			{
				return FReference;
			}
		}

		public TElXMLWSSEKeyIdentifier KeyIdentifier
		{
			get
			{
				return FKeyIdentifier;
			}
		}

		public SBXMLCore.TElXMLDOMNode EmbeddedNode
		{
			get
			{
				return FEmbeddedNode;
			}

			set
			{
				// Replacing the node leaves FOwnResources unchanged, so whether the new node is
				// later freed depends on the flag's current value.
				FEmbeddedNode = value;
			}
		}

		public override SBXMLSec.TElXMLKeyInfoData.MetaClass GetMetaClass()
		{
			// Every instance returns the same shared MetaClass object.
			return TElXMLWSSESecurityTokenReference.MetaClass.FInstance;
		}

		public new class MetaClass : SBXMLSec.TElXMLKeyInfoData.MetaClass
		{
			public MetaClass()
			{
			}

			internal static readonly TElXMLWSSESecurityTokenReference.MetaClass FInstance = new TElXMLWSSESecurityTokenReference.MetaClass();

			public static TElXMLWSSESecurityTokenReference.MetaClass Instance
			{
				get
				{
					return FInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TElXMLWSSESecurityTokenReference);
				}
			}

			public override object @new(bool OwnResources)
			{
				return new TElXMLWSSESecurityTokenReference(OwnResources);
			}

			public override object @new(bool AOwnResources, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider Prov)
			{
				return new TElXMLWSSESecurityTokenReference(AOwnResources, Manager, Prov);
			}
		}

	}

}

namespace SBXMLEnc
{
	/// <summary>
	/// Error codes and message texts for the XML encryption unit; SB_XML_ENC_ERROR_OK is zero and
	/// every other code is non-zero.
	/// </summary>
	internal class __Global
	{
		public const int SB_XML_ENC_ERROR_OK = 0;
		public const int SB_XML_ENC_ERROR_NO_ENCRYPTEDDATA = 34049;
		public const int SB_XML_ENC_ERROR_BAD_DECRYPTED_DATA = 34050;
		public const int SB_XML_ENC_ERROR_UNSUPPORTED_HASH_ALGORITHM = 34053;
		public const int SB_XML_ENC_ERROR_BAD_KEYSIZE = 34054;
		public const int SB_XML_ENC_ERROR_BAD_KEY_LENGTH = 34055;
		public const int SB_XML_ENC_ERROR_NO_DOCUMENT = 34056;
		public const int SB_XML_ENC_ERROR_INVALID_KEY = 34096;
		public const int SB_XML_ENC_ERROR_NO_KEY_DATA = 34098;
		public const int SB_XML_ENC_ERROR_INVALID_KEY_DATA = 34099;
		public const int SB_XML_ENC_ERROR_INVALID_KEK = 34128;
		public const int SB_XML_ENC_ERROR_KEK_NO_KEY_DATA = 34130;
		public const int SB_XML_ENC_ERROR_KEK_INVALID_KEY_DATA = 34131;
		public const int SB_XML_ENC_ERROR_UNKNOWN = 34303;

		/* Specific SBXMLEnc error messages */
		internal const string SFXMLDecryptTransformFailed = @"Decryption transform failed. Error code: 0x{0:x}";

		internal const string SFXMLBinDecryptTransformFailed = @"Binary decryption transform failed. Error code: 0x{0:x}";

		internal const string SXMLBadAESKeyLength = @"The length of AES key is either 128, 192 or 256 bits.";

		internal const string SXMLBadCamelliaKeyLength = @"The length of Camellia key is either 128, 192 or 256 bits.";

		internal const string SXMLBadEncryptedData = @"The encrypted data is corrupted or Key is incorrect.";

		internal const string SXMLBadEncryptedWrappedKey = @"The encrypted data in Key Wrap is corrupted or Key Encryption Key (KEK) is incorrect.";

		internal const string SXMLBadAESWrappedKeyLength = @"The length of the data in Key Wrap must be 8, 16, 24 and etc. bytes.";

		internal const string SXMLBadAESEncryptedWrappedKeyLength = @"The length of the encrypted data in Key Wrap must be 16, 24, 32 and etc. bytes.";

		internal const string SXMLIncorrectKeyWrapMethod = @"The Key Wrap method is incorrect for the current Key Encryption Key (KEK).";

		internal const string SXMLBadTripleDESWrappedKeyLength = @"The length of the data in Wrapped Key is either 32, 40 or 48 bytes.";

		internal const string SXMLBadTripleDESEncryptedWrappedKeyLength = @"The length of the data in Encrypted Wrapped Key is either 16, 24 or 32 bytes.";

		internal const string SXMLBadEncryptionMethod = @"The encryption method is incorrect.";

		internal const string SXMLBadKeyWrapMethod = @"The Key Wrap method is incorrect.";

		internal const string SXMLNotSupportedAlgorithm = @"Unsupported algorithm";

		internal const string SXMLNotSupportedKEKAlgorithm = @"Unsupported Key Encryption Key (KEK) algorithm";

		internal const string SXMLNotSupportedHashAlgorithm = @"Unsupported hash algorithm";

		internal const string SXMLNoCipherValue = @"CipherValue is missing";

		internal const string SXMLEncryptedDataNotLoaded = @"EncryptedData not loaded";

		internal const string SXMLNoKeyDataAvailable = @"No key data available.";

		internal const string SXMLInvalidKeyData = @"Invalid key data.";

		internal const string SXMLNoKEKDataAvailable = @"No Key Encryption Key (KEK) data available.";

		internal const string SXMLInvalidKEKData = @"Invalid Key Encryption Key (KEK) data.";

		internal const string SXMLCannotEncryptAttribute = @"Cann't encrypt attribute.";

		internal const string SXMLNodeEncBadExternalMode = @"xedtExternal mode not allowed for Node encryption";

		internal const string SXMLNodeListEncBadElementMode = @"xedtElement mode not allowed for Node list encryption";

		internal const string SXMLNodeListEncBadExternalMode = @"xedtExternal mode not allowed for Node list encryption";

		internal const string SXMLBinaryEncBadElementMode = @"xedtElement mode not allowed for Binary encryption";

		internal const string SXMLBinaryEncBadContentMode = @"xedtContent mode not allowed for Binary encryption";

		internal const string SXMLInvalidDecryptionTransformResult = @"Decryption transform returned binary data";

		public static void Initialize()
		{
		}

		public static readonly byte[] KeyWrap_TripleDES_IV = {0x4a, 0xdd, 0xa2, 0x2c, 0x79, 0xe8, 0x21, 0x05};
		public static readonly byte[] KeyWrap_AES_IV = {0xa6, 0xa6, 0xa6, 0xa6, 0xa6, 0xa6, 0xa6, 0xa6};
	}

	/// <summary>
	/// Inherits all of __Global's constants with no members of its own, so they can also be reached
	/// through the name Unit.
	/// </summary>
	internal class Unit : __Global
	{
	}

	/// <summary>
	/// An EncryptedType named "EncryptedData" that adds an optional EncryptedKey and the prefixes
	/// used for the encryption and signature namespaces when saving.
	/// </summary>
	internal class TElXMLEncryptedData : TElXMLEncryptedType
	{
		/// <summary>
		/// Stays null until something reads EncryptedKey, which creates it; a null key is skipped
		/// by IsEmpty and by SaveToXML.
		/// </summary>
		protected internal TElXMLEncryptedKey FEncryptedKey;
		protected internal string FEncryptionPrefix;
		protected internal string FSignaturePrefix;

		protected internal TElXMLEncryptedKey GetEncryptedKey()
		{
			// A new key gets the crypto provider manager this object holds at that moment.
			if (FEncryptedKey == null)
			{
				FEncryptedKey = new TElXMLEncryptedKey();
				FEncryptedKey.CryptoProviderManager = FCryptoProviderManager;
			}
			
			return FEncryptedKey;
		}

		public TElXMLEncryptedData()
		{
			FName = @"EncryptedData";
			// These two prefix strings are passed to AddPrefixes on save, with the xmlenc and
			// xmldsig namespace URIs respectively.
			FEncryptionPrefix = @"#default xenc";
			FSignaturePrefix = @"ds";
			FEncryptedKey = null;
		}

		public override void Destroy()
		{
			object tmpObject;
			tmpObject = FEncryptedKey; SBUtils.__Global.FreeAndNil(ref tmpObject); FEncryptedKey = (TElXMLEncryptedKey)tmpObject;
			SBUtils.__Global.ReleaseString(ref FEncryptionPrefix);
			SBUtils.__Global.ReleaseString(ref FSignaturePrefix);
			base.Destroy();
		}

		/// <summary>
		/// Frees the encrypted key, then has the base class clear the rest of the state.
		/// </summary>
		public override void Clear()
		{
			object tmpObject;
			tmpObject = FEncryptedKey; SBUtils.__Global.FreeAndNil(ref tmpObject); FEncryptedKey = (TElXMLEncryptedKey)tmpObject;
			base.Clear();
		}

		public override bool IsEmpty()
		{
			bool Result = base.IsEmpty();
			// The result is true only if the base is empty and the key is either absent or itself
			// empty, so a created but empty key does not make this object non-empty.
			Result = Result && (FEncryptedKey != null ? FEncryptedKey.IsEmpty() : true);
			return Result;
		}

		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			TElXMLEncryptedData _this = this;
			base.LoadFromXML(Element);
			// The loop walks KeyInfo indexes 0 through Count-1. i is set to Count-1 and then
			// bumped to Count as the stop value, so 3 entries visit 0, 1 and 2. An absent or empty
			// list gives i of -1, and the loop is skipped.
			int i = (FKeyInfo != null ? FKeyInfo.Count - 1 : -1);
			int i_But_One = 0;
			if (i_But_One <= i)
			{
				i++;
				do
				{
					if (FKeyInfo[i_But_One] is SBXMLSec.TElXMLKeyInfoNode)
					{
						SBXMLCore.TElXMLDOMNode ActualData = (FKeyInfo[i_But_One] as SBXMLSec.TElXMLKeyInfoNode).Value;
						// The match is an element named EncryptedKey whose namespace is xmlenc or
						// whose prefix is xenc. Once loaded into EncryptedKey, it is deleted from
						// KeyInfo so it is not kept twice, and the search stops after that first
						// hit.
						if (ActualData.NodeType == SBXMLDefs.__Global.XML_ELEMENT_NODE && ActualData.LocalName == @"EncryptedKey" && (ActualData.NamespaceURI == @"http://www.w3.org/2001/04/xmlenc#" || ActualData.Prefix == @"xenc"))
						{
							_this.EncryptedKey.LoadFromXML(ActualData as SBXMLCore.TElXMLDOMElement);
							FKeyInfo.Delete(i_But_One);
							break;
						}
					}
					i_But_One++;
				} while(!(i_But_One == i));
			}
			// When KeyInfo yielded no key, the code falls back to an EncryptedKey element found as
			// a child of Element.
			if (FEncryptedKey == null)
			{
				SBXMLCore.TElXMLDOMElement EncryptedKeyElement = SBXMLSec.__Global.FindChildElementEnc(Element, @"EncryptedKey");
				if (EncryptedKeyElement != null)
				{
					_this.EncryptedKey.LoadFromXML(EncryptedKeyElement);
				}
			}

		}
		
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			TElXMLEncryptedData _this = this;
			// The base writes the element first; the namespace prefixes are then added to that
			// finished element.
			SBXMLCore.TElXMLDOMElement Result = base.SaveToXML(Document, Formatter);
			SBXMLUtils.__Global.AddPrefixes(Result, FEncryptionPrefix, @"http://www.w3.org/2001/04/xmlenc#");
			SBXMLUtils.__Global.AddPrefixes(Result, FSignaturePrefix, @"http://www.w3.org/2000/09/xmldsig#");
			if (FEncryptedKey != null)
			{
				try
				{
					// The EncryptedKey has to sit inside a KeyInfo element. If the base output
					// lacks one, it is built from the KeyInfo property and placed before
					// CipherData, or appended at the end when there is no CipherData.
					SBXMLCore.TElXMLDOMElement KeyInfoElement = SBXMLSec.__Global.FindChildElementSig(Result, @"KeyInfo");
					if (KeyInfoElement == null)
					{
						SBXMLCore.TElXMLDOMElement CipherDataElement = SBXMLSec.__Global.FindChildElementEnc(Result, @"CipherData");
						if (CipherDataElement != null)
						{
							if (Formatter != null)
							{
								Formatter.InsertBefore(Result, CipherDataElement, _this.KeyInfo, Document);
								// The formatter call's result is not used here, so the KeyInfo
								// element it inserted is looked up again before the key is
								// appended to it.
								KeyInfoElement = SBXMLSec.__Global.FindChildElementSig(Result, @"KeyInfo");
							}
							else
							{
								KeyInfoElement = _this.KeyInfo.SaveToXML(Document);
								Result.InsertBefore(KeyInfoElement, CipherDataElement);
							}
						}
						else
						{
							if (Formatter != null)
							{
								Formatter.AppendElement(Result, _this.KeyInfo, Document);
								KeyInfoElement = SBXMLSec.__Global.FindChildElementSig(Result, @"KeyInfo");
							}
							else
							{
								KeyInfoElement = _this.KeyInfo.SaveToXML(Document);
								Result.AppendChild(KeyInfoElement);
							}
						}

					}
					if (Formatter != null)
					{
						// Push and Pop bracket the append so that each Push called here is matched
						// by a Pop.
						Formatter.Push(Result);
						Formatter.AppendElement(KeyInfoElement, FEncryptedKey, Document);
						Formatter.Pop();
					}
					else
					{
						KeyInfoElement.AppendChild(FEncryptedKey.SaveToXML(Document));
					}
					
				}
				catch (System.Exception)
				{
					object tmpObject;
					// Any failure while adding the key frees the partly built element before
					// rethrowing, so the caller never gets it.
					tmpObject = Result; SBUtils.__Global.FreeAndNil(ref tmpObject); Result = (SBXMLCore.TElXMLDOMElement)tmpObject;
					throw;
				}
			}
			return Result;
		}

		public string EncryptionPrefix
		{
			get
			{
				return FEncryptionPrefix;
			}

			set
			{
				FEncryptionPrefix = value;
			}
		}

		public string SignaturePrefix
		{
			get
			{
				return FSignaturePrefix;
			}

			set
			{
				FSignaturePrefix = value;
			}
		}

		public TElXMLEncryptedKey EncryptedKey
		{
			get
			{
				TElXMLEncryptedData _this = this;
				return _this.GetEncryptedKey();
			}

			set
			{
				// The given object is stored as is and is later freed by Clear or Destroy; unlike
				// the getter, this does not set a crypto provider manager on it.
				FEncryptedKey = value;
			}
		}

	}

}
