using System;

using SBXML;
using SBUtils;
using SBConstants;
using SBXMLDefs;
using SBXMLTables;
using SBXMLCore;
using SBCryptoProv;

namespace SBXMLSec
{
	/// <summary>
	/// The class represents the <c>&lt;AgreementMethod&gt;</c> element.
	/// </summary>
	/// <remarks>
	/// The AgreementMethod element is similar to a KeyInfo element in that they both
	/// are described as containing information about all the keys agreed upon.
	/// Unlike a KeyInfo element they also allow for KeyValues which are contributed
	/// by other participants (e.g. KeyNonce). Further, although they both identify
	/// information about keying material the KeyInfo element identifies a symmetric
	/// key or a private key by its retrieval method information while an AgreementMethod
	/// identifies the parameters used in an agreement such as a digital signature,
	/// EncryptionProperty, digital certificate, or DH-value (public or secret) which will
	/// then be compared with a local representative of that data. The grammar of the
	/// AgreementMethod element follows the conventions of KeyInfo element therefore it
	/// is comprised of zero or one &lt;KeyName&gt;, &lt;OriginatorKeyInfo&gt;,
	/// &lt;RecipientKeyInfo&gt;, &lt;/KeyInfo&gt;, &lt;AgreementMethod&gt; (recursive),
	/// two DHValues, the corresponding KeyNonce items, then zero or more DigestMethod elements to describe any applicable
	/// DKM (Derived Key Material) as well as zero or more KeySize elements. <br/>
	/// Specification: <c>http://www.w3.org/TR/xmlenc-core/#sec-AgreementMethod</c>
	/// See also: <link TElXMLKeyInfoData, Key Info Data>, <link TElXMLDSigProcessor, XML Digital Signature Processing and Validation>,
	/// <link TElXMLEncryptor, XML Encryption Processing and Validation>
	/// </remarks>
	internal class TElXMLKeyInfoAgreementMethod : TElXMLKeyInfoItem
	{
		/// <summary>
		/// The KeyAgreement Algorithm parameter is a required URI attribute that
		/// identifies the key agreement method for which the key material is intended.
		/// </summary>
		protected internal string FAlgorithm;
		protected internal string FDigestMethod;
		protected internal byte[] FKANonce;
		protected internal TElXMLKeyInfo FOriginatorKeyInfo;
		protected internal TElXMLKeyInfo FRecipientKeyInfo;
		protected internal TElCustomCryptoProviderManager FCryptoProviderManager;

		
		/// <summary>
		/// Loads the key info item from specified XML element.
		/// </summary>
		/// <remarks>Call this method to load the keyinfo item from a specified XML element.</remarks>
		/// <param name="Element">The root XML element representing keyinfo item.</param>
		protected internal override void LoadFromXML(TElXMLDOMNode Element)
		{
			// The fields are reset before validation, so a failed load leaves the nonce, algorithm
			// and digest method empty rather than holding stale values.
			SBUtils.__Global.SetLength(ref FKANonce, 0);
			FAlgorithm = SBXMLDefs.__Global.EmptyXMLString;
			FDigestMethod = SBXMLDefs.__Global.EmptyXMLString;
			if (Element == null)
				throw new EElXMLEncryptedDataStructureError(725003, "No XML element available.");
			// The same precedence rule applies: a foreign namespace is still accepted if the
			// element uses the xenc prefix.
			if (!(Element is TElXMLDOMElement) || (Element.LocalName != "AgreementMethod") ||
				(Element.NamespaceURI != "http://www.w3.org/2001/04/xmlenc#") && (Element.Prefix != "xenc"))
				throw new EElXMLEncryptedDataStructureError(725009, "Invalid XML element.");

			FAlgorithm = (Element as TElXMLDOMElement)["Algorithm"];
			TElXMLDOMElement KANonceElement = __Global.FindChildElementEnc(Element as TElXMLDOMElement, "KA-Nonce");
			if (KANonceElement != null)
				FKANonce = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(KANonceElement));
			
			// The DigestMethod child is looked up in the signature namespace, not the encryption
			// one. The variable is reused further down for RecipientKeyInfo.
			TElXMLDOMElement recipientKeyInfo = __Global.FindChildElementSig(Element as TElXMLDOMElement, "DigestMethod");

			if (recipientKeyInfo != null)
				FDigestMethod = recipientKeyInfo["Algorithm"];

			TElXMLDOMElement originatorKeyInfoElement = __Global.FindChildElementEnc(Element as TElXMLDOMElement, "OriginatorKeyInfo");

			// Loading goes through the property getter, which creates the key info on first use.
			// The target is therefore never null, even when the field was unset before.
			if (originatorKeyInfoElement != null)
				OriginatorKeyInfo.LoadFromXML(originatorKeyInfoElement);

			recipientKeyInfo = __Global.FindChildElementEnc(Element as TElXMLDOMElement, "RecipientKeyInfo");

			if (recipientKeyInfo != null)
				RecipientKeyInfo.LoadFromXML(recipientKeyInfo);
		}

		/// <summary>
		/// Saves the key info item to the specified element.
		/// </summary>
		/// <remarks>Call this method to save the key info item to the XML element.</remarks>
		/// <param name="Document">The XML document the key info item is saved to.</param>
		/// <param name="Formatter">The XML formatter.</param>
		/// <returns>The saved XML element.</returns>
		protected internal override TElXMLDOMNode SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter = null)
		{
			if (Document == null)
				throw new EElXMLError(725002, "No XML document available.");
			TElXMLDOMNode Result = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", "AgreementMethod");
			if (((FAlgorithm != null) ? FAlgorithm.Length : 0) > 0)
				(Result as TElXMLDOMElement)["Algorithm"] = FAlgorithm;
			// A null or empty nonce produces no KA-Nonce child. The nonce is written as base64
			// text, with text type 1 passed to the formatter.
			if (((FKANonce != null) ? FKANonce.Length : 0)>0) 
			{
				TElXMLDOMElement KAElement = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#",
					"KA-Nonce");

				string t = SBXMLUtils.__Global.ConvertToBase64String(FKANonce);

				if (Formatter != null)
					Formatter.AppendElementWithText(Result as TElXMLDOMElement, KAElement, t, 1);
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(t, KAElement);
					Result.AppendChild(KAElement);
				}
			}
			if (((FDigestMethod != null) ? FDigestMethod.Length : 0) > 0) 
			{
				TElXMLDOMElement DigestElement = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#",
					"DigestMethod");
				DigestElement["Algorithm"] = FDigestMethod;
				if (Formatter != null)
					Formatter.AppendElement(Result as TElXMLDOMElement, DigestElement);
				else
					Result.AppendChild(DigestElement);
			}

			// The order of children is KA-Nonce, DigestMethod, OriginatorKeyInfo,
			// RecipientKeyInfo. Push must be matched by the Pop at the end of this block so the
			// formatter's level and path come back to where they started.
			try
			{
				if (Formatter != null)
					Formatter.Push(Result as TElXMLDOMElement);
				// The fields are read directly instead of through the getters, so a key info that
				// was never touched is not created just to be saved. Empty key infos are skipped
				// as well.
				if ((FOriginatorKeyInfo != null) && !FOriginatorKeyInfo.IsEmpty()) 
				{
					// Add originator key info
					
					TElXMLDOMElement originatorKeyInfoElement = FOriginatorKeyInfo.
						SaveToXML(Document, Formatter);
					
					if (Formatter != null)
						Formatter.AppendElement(Result as TElXMLDOMElement, originatorKeyInfoElement);
					else
						Result.AppendChild(originatorKeyInfoElement);
				}
				// Unlike the originator, the recipient key info is saved without the formatter, so
				// formatting events do not fire inside it.
				if ((FRecipientKeyInfo != null) && !FRecipientKeyInfo.IsEmpty()) 
				{
					// Add recipient key info
					
					TElXMLDOMElement recipientKeyInfoElement = FRecipientKeyInfo.
						SaveToXML(Document);

					if (Formatter != null)
						Formatter.AppendElement(Result as TElXMLDOMElement, recipientKeyInfoElement);
					else
						Result.AppendChild(recipientKeyInfoElement);
				}

				if (Formatter != null)
					Formatter.Pop();
			}
			catch (Exception)
			{
				// On failure the partly built element is freed and the exception is rethrown, so
				// the caller never receives half an element. Pop is not reached on this path.
				object TempObject = Result;
				SBUtils.__Global.FreeAndNil(ref TempObject);
				Result = (TElXMLDOMNode)TempObject;
				throw ;
			}

			return Result;
		}

		/// <summary>
		/// Created on first access and named RecipientKeyInfo in the xenc namespace, so that it
		/// saves under that element name. It picks up the crypto provider manager that is current
		/// at creation time. Setting the manager later does not reach a key info that already
		/// exists.
		/// </summary>
		protected internal TElXMLKeyInfo GetRecipientKeyInfo()
		{
			if (FRecipientKeyInfo == null) 
			{
				FRecipientKeyInfo = new TElXMLKeyInfo();
				FRecipientKeyInfo.FCryptoProviderManager = this.FCryptoProviderManager;
				FRecipientKeyInfo.FName = "RecipientKeyInfo";
				FRecipientKeyInfo.FNamespaceURI = "http://www.w3.org/2001/04/xmlenc#";
				FRecipientKeyInfo.FPrefix = "xenc";
			}
			return FRecipientKeyInfo;
		}

		/// <summary>
		/// Created lazily in the same way as the recipient key info, except that the manager is
		/// assigned through the property rather than the field.
		/// </summary>
		protected internal TElXMLKeyInfo GetOriginatorKeyInfo()
		{
			if (FOriginatorKeyInfo == null) 
			{
				FOriginatorKeyInfo = new TElXMLKeyInfo();
				FOriginatorKeyInfo.CryptoProviderManager = this.FCryptoProviderManager;
				FOriginatorKeyInfo.FName = "OriginatorKeyInfo";
				FOriginatorKeyInfo.FNamespaceURI = "http://www.w3.org/2001/04/xmlenc#";
				FOriginatorKeyInfo.FPrefix = "xenc";
			}
			return FOriginatorKeyInfo;
		}

		/// <summary>
		/// The array is cloned so that later changes to the caller's buffer do not change the
		/// stored nonce.
		/// </summary>
		protected internal void SetKANonce(byte[] Value)
		{
			FKANonce = SBUtils.__Global.CloneArray(Value);
		}
	

		/// <summary>
		/// Creates an AgreementMethod instance.
		/// </summary>
		public TElXMLKeyInfoAgreementMethod()
		{
			FAlgorithm = SBXMLDefs.__Global.EmptyXMLString;
			FDigestMethod = SBXMLDefs.__Global.EmptyXMLString;
			SBUtils.__Global.SetLength(ref FKANonce, 0);
			FOriginatorKeyInfo = null;
			FRecipientKeyInfo = null;
			FCryptoProviderManager = null;
		}

		/// <summary>
		/// Destroys an AgreementMethod instance.
		/// </summary>
		public override void Destroy()
		{
			// Both key infos are freed here, including ones that were assigned through the
			// setters. Whatever was assigned is therefore owned by this object.
			object TempObject;
			TempObject = FOriginatorKeyInfo;
			SBUtils.__Global.FreeAndNil(ref TempObject);
			FOriginatorKeyInfo = (TElXMLKeyInfo)TempObject;
			TempObject = FRecipientKeyInfo;
			SBUtils.__Global.FreeAndNil(ref TempObject);
			FRecipientKeyInfo = (TElXMLKeyInfo)TempObject;
			SBUtils.__Global.ReleaseArray(ref FKANonce);
			SBUtils.__Global.ReleaseString(ref FAlgorithm);
			SBUtils.__Global.ReleaseString(ref FDigestMethod);
			base.Destroy();
		}

		/// <summary>
		/// The KeyAgreement Algorithm parameter is a required URI attribute that
		/// identifies the key agreement method for which the key material is intended.
		/// </summary>
		public string Algorithm
		{
			set
			{
				FAlgorithm = value;
			}
			get
			{
				return FAlgorithm;
			}

		}

		/// <summary>
		/// Derived Key Material DigestMethod Algorithm.
		/// </summary>
		public string DigestMethod
		{
			set
			{
				FDigestMethod = value;
			}
			get
			{
				return FDigestMethod;
			}

		}

		/// <summary>
		/// Gets or sets the KA-Nonce value.
		/// </summary>
		public byte[] KANonce
		{
			set
			{
				SetKANonce(value);
			}
			get
			{
				return FKANonce;
			}

		}

		/// <summary>
		/// Reference to the crypto provider manager to use.
		/// </summary>
		public TElCustomCryptoProviderManager CryptoProviderManager
		{
			set
			{
				FCryptoProviderManager = value;
			}
			get
			{
				return FCryptoProviderManager;
			}

		}

		/// <summary>
		/// Gets the originator key info.
		/// </summary>
		/// <remarks>
		/// The key info is created on first access. It is stored in the message when it is not empty.
		/// </remarks>
		public TElXMLKeyInfo OriginatorKeyInfo
		{
			set
			{
				FOriginatorKeyInfo = value;
			}
			get
			{
				return GetOriginatorKeyInfo();
			}

		}
		
		/// <summary>
		/// Gets the recipient key info.
		/// </summary>
		/// <remarks>
		/// Use this property to setup recipient certificate and private key in the invoker. On encryption stage it is stored in the message,
		/// on decryption stage it is provided by the message loader.
		/// </remarks>
		public TElXMLKeyInfo RecipientKeyInfo
		{
			set
			{
				FRecipientKeyInfo = value;
			}
			get
			{
				return GetRecipientKeyInfo();
			}

		}

	}
}
