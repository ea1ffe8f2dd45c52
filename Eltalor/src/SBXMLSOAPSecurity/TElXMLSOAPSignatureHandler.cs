/*
 * Signs and loads SOAP-SEC signatures, where an XML-DSig Signature sits inside a
 * SOAP-SEC:Signature wrapper in the envelope header. Each Sign overload first builds that wrapper
 * with CreateSOAPSignatureElement, then passes it to the base signer as the parent, and removes it
 * again if signing throws. LoadFromXML accepts either the wrapper or the inner signature, loads
 * the inner one, then repoints FXMLElement at the wrapper. Actor, MustUnderstand and ID are kept
 * in fields while FCalculated is false and are read from or written to the wrapper's attributes
 * once it is true. Each InitiateAsyncSign overload runs a Sign call between BeginAsyncOperation
 * and EndAsyncOperation.
 */
using System;
using SBXMLCore;
using SBXMLSec;
using SBXMLSOAP;
using SBX509;
using SBXMLDefs;
using SBUtils;
using SBDC;
using SBDCSec;
using SBCustomCertStorage;
using SBXMLSOAPCore;




namespace SBXMLSOAPSecurity
{
	
	
	
	/// <summary>
	/// Handler for signatures wrapped in the SOAP-SEC 2000-12 namespace; the public Sign and
	/// InitiateAsyncSign overloads that take an explicit parent element are rejected, because the
	/// parent here is the header wrapper this class builds itself.
	/// </summary>
	[System.ComponentModel.ToolboxItem(true)]
	internal class TElXMLSOAPSignatureHandler : TElXMLSOAPBaseSignatureHandler
	{
		/// <summary>
		/// Descriptor for the handler: it reports the concrete type, creates instances with or
		/// without an owner, and decides which signature elements this handler can load.
		/// </summary>
		public class MetaClass : SBXMLSOAP.TElXMLSOAPBaseSignatureHandler.MetaClass
		{
			/// <summary>
			/// Single shared descriptor; the static GetName, the static IsSignatureSupported and
			/// GetMetaClass all go through this instance.
			/// </summary>
			internal static readonly TElXMLSOAPSignatureHandler.MetaClass fInstance = new TElXMLSOAPSignatureHandler.MetaClass();
			
			public static TElXMLSOAPSignatureHandler.MetaClass Instance
			{
				get
				{
					return TElXMLSOAPSignatureHandler.MetaClass.fInstance;
				}
			}

			public override System.Type ActualType
			{
				get
				{
					return typeof(TElXMLSOAPSignatureHandler);
				}
			}
			
			protected internal override bool IsSignatureSupported(TElXMLDOMElement SignatureElement)
			{
				// True when the element's parent is a SOAP-SEC Signature element, or else when the
				// element itself is one. For example, a ds:Signature directly under
				// SOAP-SEC:Signature gives true, while a ds:Signature placed straight in the
				// header gives false.
				return !(SignatureElement != null && ((SignatureElement.ParentNode is TElXMLDOMElement && SignatureElement.ParentNode.LocalName == "Signature") && SignatureElement.ParentNode.NamespaceURI == "http://schemas.xmlsoap.org/soap/security/2000-12")) ? SignatureElement.LocalName == "Signature" && SignatureElement.NamespaceURI == "http://schemas.xmlsoap.org/soap/security/2000-12" : true;
			}
			
			public override object @new(TSBComponentBase Owner)
			{
				return new TElXMLSOAPSignatureHandler(Owner);
			}
			
			public override object @new()
			{
				return new TElXMLSOAPSignatureHandler();
			}
			
			public override string GetName()
			{
				return "SOAP Signature Handler";
			}
			
			public MetaClass() : base()
			{
			}
		}
		
		/// <summary>
		/// Buffered wrapper attributes, used until the signature is calculated;
		/// CreateSOAPSignatureElement writes each one only if it is non-empty.
		/// </summary>
		protected string FActor;
		protected string FMustUnderstand;
		protected string FID;
		
		/// <summary>
		/// Defaults: no actor and no id, and mustUnderstand "1", so a default wrapper carries only
		/// the mustUnderstand attribute.
		/// </summary>
		public TElXMLSOAPSignatureHandler(TSBComponentBase Owner) : base(Owner)
		{
			FActor = SBXMLDefs.__Global.EmptyXMLString;
			FID = SBXMLDefs.__Global.EmptyXMLString;
			FMustUnderstand = "1";
		}
		
		public TElXMLSOAPSignatureHandler() : this((TSBComponentBase)null)
		{
		}
		
		/// <summary>
		/// Releases the buffered strings before the base teardown runs.
		/// </summary>
		public override void Destroy()
		{
			SBUtils.__Global.ReleaseString(ref FActor);
			SBUtils.__Global.ReleaseString(ref FID);
			base.Destroy();
		}
		
		public static string GetName()
		{
			return TElXMLSOAPSignatureHandler.MetaClass.fInstance.GetName();
		}
		
		/// <summary>
		/// A null element throws 725003. Given the SOAP-SEC wrapper, the inner ds:Signature is
		/// handed to the base loader instead; given any other element, that element is loaded as it
		/// is.
		/// </summary>
		public override void LoadFromXML(TElXMLDOMElement SignatureElement, TElXMLSOAPMessage Msg)
		{
			if (SignatureElement == null)
			{
				throw new EElXMLSOAPSecurityError(725003, "No XML element available.");
			}
			if (SignatureElement.LocalName == "Signature" && SignatureElement.NamespaceURI == "http://schemas.xmlsoap.org/soap/security/2000-12")
			{
				TElXMLDOMNode SignNode = SignatureElement.FirstChild;
				// Skips other children such as text, comments and other elements, stopping at the
				// first node that is an element named Signature in the XML-DSig namespace. If none
				// is found, the wrapper itself goes to the base loader.
				while (SignNode != null && !(SignNode.NodeType == 1 && SignNode.LocalName == "Signature" && SignNode.NamespaceURI == "http://www.w3.org/2000/09/xmldsig#"))
				{
					SignNode = SignNode.NextSibling;
				}
				if (SignNode != null)
				{
					SignatureElement = (SBXMLCore.TElXMLDOMElement)SignNode;
				}
			}
			base.LoadFromXML(SignatureElement, Msg);
			// After base loading, FXMLElement moves up to its parent element, so the attribute
			// accessors below read the wrapper rather than the inner signature. The move happens
			// whenever the parent is an element, even if the element passed in was not wrapped.
			if (FXMLElement != null && FXMLElement.ParentNode is TElXMLDOMElement)
			{
				FXMLElement = (TElXMLDOMElement)FXMLElement.ParentNode;
			}
		}
		
		/// <summary>
		/// Base state is reset first, then the same defaults as the constructor are restored, so a
		/// reused handler starts with mustUnderstand "1" again.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			FActor = SBXMLDefs.__Global.EmptyXMLString;
			FID = SBXMLDefs.__Global.EmptyXMLString;
			FMustUnderstand = "1";
		}
		
		/// <summary>
		/// Element ids are read and written through the SOAP-SEC id helpers, not the base class's
		/// own scheme.
		/// </summary>
		protected override string GetStandardElementId(TElXMLDOMElement Element)
		{
			return SBXMLSOAPCore.__Global.SOAPSecGetElementId(Element);
		}
		
		protected override void SetStandardElementId(TElXMLDOMElement Element, string Value)
		{
			SBXMLSOAPCore.__Global.SOAPSecSetElementId(Element, Value);
		}
		
		/// <summary>
		/// Every standard reference built by the base gets one extra canonicalization transform,
		/// created with argument 1, added at the end of its transform chain.
		/// </summary>
		protected override TElXMLReference CreateStandardReference()
		{
			TElXMLReference Result = base.CreateStandardReference();
			Result.TransformChain.Add(new SBXMLTransform.TElXMLC14NTransform(1));
			return Result;
		}
		
		/// <summary>
		/// Runs the base resolution first, then tries again only for references still unresolved.
		/// References that stay unresolved after both searches keep a null URINode.
		/// </summary>
		protected override void ResolveReferences()
		{
			string URIID = null;
			base.ResolveReferences();
			if (References == null)
			{
				return;
			}
			// The do-while loop covers indexes 0 through Count-1. It is entered only when Count is
			// at least 1, so an empty list skips it.
			int LastIndex = References.Count - 1;
			int i = 0;
			if (i <= LastIndex)
			{
				int StopIndex = LastIndex + 1;
				TElXMLReference Ref = null;
				do
				{
					Ref = References[i];
					if (!Ref.IsURIResolved())
					{
						// A reference that has a URI attribute but an empty value refers to the
						// whole document, so it is bound to the document element.
						if (!((object)Ref.URI != null && Ref.URI.Length > 0) && Ref.HasURI)
						{
							Ref.URINode = FXMLElement.OwnerDocument.DocumentElement;
						}
						else if (SBXMLUtils.__Global.ExtractIdFromLocalURI(Ref.URI, out URIID) && (object)URIID != null && URIID.Length > 0)
						{
							// For a local id URI, the search for the SOAP-SEC id starts from the
							// signature element. Only if that finds nothing is it repeated from
							// the envelope element.
							Ref.URINode = SBXMLUtils.__Global.FindElementById(FXMLElement, URIID, "http://schemas.xmlsoap.org/soap/security/2000-12");
							if (Ref.URINode == null)
							{
								Ref.URINode = SBXMLUtils.__Global.FindElementById(FSOAPMessage.Envelope.XMLElement, URIID, "http://schemas.xmlsoap.org/soap/security/2000-12");
							}
						}
					}
					i++;
				}
				while (i != StopIndex);
			}
			// URIID was set by the out parameter in the loop and is released once here, after all
			// references.
			SBUtils.__Global.ReleaseString(ref URIID);
		}
		
		/// <summary>
		/// Builds the wrapper element and appends it to the envelope header, creating the header
		/// first if there is none. It throws 729602 when no message or envelope is attached.
		/// </summary>
		protected SBXMLCore.TElXMLDOMElement CreateSOAPSignatureElement()
		{
			SBXMLCore.TElXMLDOMElement Result = null;
			if (FSOAPMessage == null || FSOAPMessage.Envelope == null)
			{
				throw new EElXMLSOAPSecurityError(729602, "The signature handler is not attached to the envelope");
			}
			if (FSOAPMessage.Envelope.Header == null)
			{
				FSOAPMessage.Envelope.CreateHeader();
			}
			Result = FSOAPMessage.Envelope.XMLElement.OwnerDocument.CreateElementNS("http://schemas.xmlsoap.org/soap/security/2000-12", "SOAP-SEC:Signature");
			FSOAPMessage.Envelope.Header.XMLElement.AppendChild(Result);
			if (FActor != null && FActor.Length > 0)
			{
				// actor and mustUnderstand are qualified with the envelope's own namespace URI, so
				// they follow whichever SOAP version the envelope uses; the id written below is
				// unqualified.
				Result.SetAttributeNS(FSOAPMessage.Envelope.NamespaceURI, "actor", FActor);
			}
			if (FMustUnderstand != null && FMustUnderstand.Length > 0)
			{
				Result.SetAttributeNS(FSOAPMessage.Envelope.NamespaceURI, "mustUnderstand", FMustUnderstand);
			}
			if (FID != null && FID.Length > 0)
			{
				Result.SetAttribute("id", FID);
			}
			return Result;
		}
		
		/// <summary>
		/// Static entry point that forwards to the shared descriptor's check.
		/// </summary>
		protected internal static bool IsSignatureSupported(TElXMLDOMElement SignatureElement)
		{
			return TElXMLSOAPSignatureHandler.MetaClass.fInstance.IsSignatureSupported(SignatureElement);
		}
		
		/// <summary>
		/// Before calculation, returns the buffered field. Afterwards, reads actor from FXMLElement
		/// in the envelope namespace, and throws 729611 if the element, message or envelope is
		/// missing.
		/// </summary>
		protected string GetActor()
		{
			string Result = null;
			if (!FCalculated)
			{
				Result = FActor;
			}
			else
			{
				if (FXMLElement == null || FSOAPMessage == null || FSOAPMessage.Envelope == null)
				{
					throw new EElXMLSOAPSecurityError(729611, "Failed to modify signature element");
				}
				Result = FXMLElement.GetAttributeNS(FSOAPMessage.Envelope.NamespaceURI, "actor");
			}
			return Result;
		}
		
		/// <summary>
		/// Same split as GetActor, but for the mustUnderstand attribute.
		/// </summary>
		protected string GetMustUnderstand()
		{
			string Result = null;
			if (!FCalculated)
			{
				Result = FMustUnderstand;
			}
			else
			{
				if (FXMLElement == null || FSOAPMessage == null || FSOAPMessage.Envelope == null)
				{
					throw new EElXMLSOAPSecurityError(729611, "Failed to modify signature element");
				}
				Result = FXMLElement.GetAttributeNS(FSOAPMessage.Envelope.NamespaceURI, "mustUnderstand");
			}
			return Result;
		}
		
		/// <summary>
		/// After calculation only FXMLElement is needed, because id is read without a namespace.
		/// </summary>
		protected string GetID()
		{
			string Result = null;
			if (!FCalculated)
			{
				Result = FID;
			}
			else
			{
				if (FXMLElement == null)
				{
					throw new EElXMLSOAPSecurityError(729611, "Failed to modify signature element");
				}
				Result = FXMLElement.GetAttribute("id");
			}
			return Result;
		}
		
		/// <summary>
		/// After calculation the value goes straight onto the element and the buffered field is
		/// left unchanged, so Reset or a later sign still uses the old field value.
		/// </summary>
		protected void SetActor(string Value)
		{
			if (!FCalculated)
			{
				FActor = Value;
			}
			else
			{
				if (FXMLElement == null || FSOAPMessage == null || FSOAPMessage.Envelope == null)
				{
					throw new EElXMLSOAPSecurityError(729611, "Failed to modify signature element");
				}
				FXMLElement.SetAttributeNS(FSOAPMessage.Envelope.NamespaceURI, "actor", Value);
			}
		}
		
		/// <summary>
		/// Same split as SetActor, but writes the mustUnderstand attribute.
		/// </summary>
		protected void SetMustUnderstand(string Value)
		{
			if (!FCalculated)
			{
				FMustUnderstand = Value;
			}
			else
			{
				if (FXMLElement == null || FSOAPMessage == null || FSOAPMessage.Envelope == null)
				{
					throw new EElXMLSOAPSecurityError(729611, "Failed to modify signature element");
				}
				FXMLElement.SetAttributeNS(FSOAPMessage.Envelope.NamespaceURI, "mustUnderstand", Value);
			}
		}
		
		/// <summary>
		/// After calculation only FXMLElement is checked, because the id attribute is written
		/// without a namespace.
		/// </summary>
		protected void SetID(string Value)
		{
			if (!FCalculated)
			{
				FID = Value;
			}
			else
			{
				if (FXMLElement == null)
				{
					throw new EElXMLSOAPSecurityError(729611, "Failed to modify signature element");
				}
				FXMLElement.SetAttribute("id", Value);
			}
		}
		
		/// <summary>
		/// With no arguments, this signs with a null certificate, IncludeKey false, IncludeKeyValue
		/// false and IncludeDataParams 0.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign()
		{
			SBDC.TElDCAsyncState Result = InitiateAsyncSign((SBX509.TElX509Certificate)null, false, false, 0);
			return Result;
		}
		
		/// <summary>
		/// Shorter overloads fill in defaults step by step: IncludeKey true, then IncludeKeyValue
		/// true with IncludeDataParams 8.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBX509.TElX509Certificate Certificate)
		{
			SBDC.TElDCAsyncState Result = InitiateAsyncSign(Certificate, true);
			return Result;
		}
		
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBX509.TElX509Certificate Certificate, bool IncludeKey)
		{
			SBDC.TElDCAsyncState Result = InitiateAsyncSign(Certificate, IncludeKey, true, 8);
			return Result;
		}
		
		/// <summary>
		/// The finally block makes EndAsyncOperation run even when Sign throws. In that case the
		/// exception still propagates and the returned state is dropped.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBX509.TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			SBDC.TElDCAsyncState Result = default(SBDC.TElDCAsyncState);
			BeginAsyncOperation(null, SBUtils.__Global.EmptyArray());
			try
			{
				Sign(Certificate, IncludeKey, IncludeKeyValue, IncludeDataParams);
			}
			finally
			{
				Result = EndAsyncOperation();
			}
			return Result;
		}
		
		/// <summary>
		/// Same default chain for a certificate storage: IncludeKey true, then IncludeKeyValue true
		/// with IncludeDataParams 8.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBCustomCertStorage.TElCustomCertStorage CertStorage)
		{
			SBDC.TElDCAsyncState Result = InitiateAsyncSign(CertStorage, true);
			return Result;
		}
		
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey)
		{
			SBDC.TElDCAsyncState Result = InitiateAsyncSign(CertStorage, IncludeKey, true, 8);
			return Result;
		}
		
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			SBDC.TElDCAsyncState Result = default(SBDC.TElDCAsyncState);
			BeginAsyncOperation(null, SBUtils.__Global.EmptyArray());
			try
			{
				Sign(CertStorage, IncludeKey, IncludeKeyValue, IncludeDataParams);
			}
			finally
			{
				Result = EndAsyncOperation();
			}
			return Result;
		}
		
		/// <summary>
		/// Key-data variant; the wrapper and its removal on failure are handled inside the matching
		/// Sign overload.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLSec.TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey)
		{
			SBDC.TElDCAsyncState Result = default(SBDC.TElDCAsyncState);
			BeginAsyncOperation(null, SBUtils.__Global.EmptyArray());
			try
			{
				Sign(KeyData, SignatureMethod, IncludeKey);
			}
			finally
			{
				Result = EndAsyncOperation();
			}
			return Result;
		}
		
		/// <summary>
		/// The parent is always the wrapper built by CreateSOAPSignatureElement, so an explicit
		/// ParentElement is rejected with 729612.
		/// </summary>
		public override SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLCore.TElXMLDOMElement ParentElement, SBX509.TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			throw new EElXMLSOAPSecurityError(729612, "This combination of parameters could not be used for this signature handler");
		}
		
		public override SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLCore.TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			throw new EElXMLSOAPSecurityError(729612, "This combination of parameters could not be used for this signature handler");
		}
		
		public override SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLCore.TElXMLDOMElement ParentElement, SBXMLSec.TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey)
		{
			throw new EElXMLSOAPSecurityError(729612, "This combination of parameters could not be used for this signature handler");
		}
		
		/// <summary>
		/// Pars variants pass the parameters object to BeginAsyncOperation in place of null and
		/// otherwise follow the same defaults.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars)
		{
			SBDC.TElDCAsyncState Result = InitiateAsyncSign(Pars, (SBX509.TElX509Certificate)null, false, false, 0);
			return Result;
		}
		
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBX509.TElX509Certificate Certificate)
		{
			SBDC.TElDCAsyncState Result = InitiateAsyncSign(Pars, Certificate, true);
			return Result;
		}
		
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBX509.TElX509Certificate Certificate, bool IncludeKey)
		{
			SBDC.TElDCAsyncState Result = InitiateAsyncSign(Pars, Certificate, IncludeKey, true, 8);
			return Result;
		}
		
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBX509.TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			SBDC.TElDCAsyncState Result = default(SBDC.TElDCAsyncState);
			BeginAsyncOperation(Pars, SBUtils.__Global.EmptyArray());
			try
			{
				Sign(Certificate, IncludeKey, IncludeKeyValue, IncludeDataParams);
			}
			finally
			{
				Result = EndAsyncOperation();
			}
			return Result;
		}
		
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBCustomCertStorage.TElCustomCertStorage CertStorage)
		{
			SBDC.TElDCAsyncState Result = InitiateAsyncSign(Pars, CertStorage, true);
			return Result;
		}
		
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey)
		{
			SBDC.TElDCAsyncState Result = InitiateAsyncSign(Pars, CertStorage, IncludeKey, true, 8);
			return Result;
		}
		
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			SBDC.TElDCAsyncState Result = default(SBDC.TElDCAsyncState);
			BeginAsyncOperation(Pars, SBUtils.__Global.EmptyArray());
			try
			{
				Sign(CertStorage, IncludeKey, IncludeKeyValue, IncludeDataParams);
			}
			finally
			{
				Result = EndAsyncOperation();
			}
			return Result;
		}
		
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLSec.TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey)
		{
			SBDC.TElDCAsyncState Result = default(SBDC.TElDCAsyncState);
			BeginAsyncOperation(Pars, SBUtils.__Global.EmptyArray());
			try
			{
				Sign(KeyData, SignatureMethod, IncludeKey);
			}
			finally
			{
				Result = EndAsyncOperation();
			}
			return Result;
		}
		
		/// <summary>
		/// Explicit-parent overloads with Pars are rejected with 729612 for the same reason as
		/// those without it.
		/// </summary>
		public override SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLCore.TElXMLDOMElement ParentElement, SBX509.TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			throw new EElXMLSOAPSecurityError(729612, "This combination of parameters could not be used for this signature handler");
		}
		
		public override SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLCore.TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			throw new EElXMLSOAPSecurityError(729612, "This combination of parameters could not be used for this signature handler");
		}
		
		public override SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLCore.TElXMLDOMElement ParentElement, SBXMLSec.TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey)
		{
			throw new EElXMLSOAPSecurityError(729612, "This combination of parameters could not be used for this signature handler");
		}
		
		/// <summary>
		/// AdditionalData variants pass the caller's bytes to BeginAsyncOperation in place of an
		/// empty array.
		/// </summary>
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBX509.TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams, byte[] AdditionalData)
		{
			SBDC.TElDCAsyncState Result = default(SBDC.TElDCAsyncState);
			BeginAsyncOperation(null, AdditionalData);
			try
			{
				Sign(Certificate, IncludeKey, IncludeKeyValue, IncludeDataParams);
			}
			finally
			{
				Result = EndAsyncOperation();
			}
			return Result;
		}
		
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams, byte[] AdditionalData)
		{
			SBDC.TElDCAsyncState Result = default(SBDC.TElDCAsyncState);
			BeginAsyncOperation(null, AdditionalData);
			try
			{
				Sign(CertStorage, IncludeKey, IncludeKeyValue, IncludeDataParams);
			}
			finally
			{
				Result = EndAsyncOperation();
			}
			return Result;
		}
		
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBXMLSec.TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey, byte[] AdditionalData)
		{
			SBDC.TElDCAsyncState Result = default(SBDC.TElDCAsyncState);
			BeginAsyncOperation(null, AdditionalData);
			try
			{
				Sign(KeyData, SignatureMethod, IncludeKey);
			}
			finally
			{
				Result = EndAsyncOperation();
			}
			return Result;
		}
		
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBX509.TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams, byte[] AdditionalData)
		{
			SBDC.TElDCAsyncState Result = default(SBDC.TElDCAsyncState);
			BeginAsyncOperation(Pars, AdditionalData);
			try
			{
				Sign(Certificate, IncludeKey, IncludeKeyValue, IncludeDataParams);
			}
			finally
			{
				Result = EndAsyncOperation();
			}
			return Result;
		}
		
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams, byte[] AdditionalData)
		{
			SBDC.TElDCAsyncState Result = default(SBDC.TElDCAsyncState);
			BeginAsyncOperation(Pars, AdditionalData);
			try
			{
				Sign(CertStorage, IncludeKey, IncludeKeyValue, IncludeDataParams);
			}
			finally
			{
				Result = EndAsyncOperation();
			}
			return Result;
		}
		
		public SBDC.TElDCAsyncState InitiateAsyncSign(SBDCSec.TElDCParameters Pars, SBXMLSec.TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey, byte[] AdditionalData)
		{
			SBDC.TElDCAsyncState Result = default(SBDC.TElDCAsyncState);
			BeginAsyncOperation(Pars, AdditionalData);
			try
			{
				Sign(KeyData, SignatureMethod, IncludeKey);
			}
			finally
			{
				Result = EndAsyncOperation();
			}
			return Result;
		}
		
		/// <summary>
		/// Defaults to IncludeKey true, then to IncludeKeyValue true with IncludeDataParams 8.
		/// </summary>
		public void Sign(SBX509.TElX509Certificate Certificate)
		{
			Sign(Certificate, true);
		}
		
		public void Sign(SBX509.TElX509Certificate Certificate, bool IncludeKey)
		{
			Sign(Certificate, IncludeKey, true, 8);
		}
		
		/// <summary>
		/// If base signing throws, the new wrapper is removed so that no empty SOAP-SEC:Signature
		/// stays behind. A header that CreateSOAPSignatureElement added is not removed.
		/// </summary>
		public void Sign(SBX509.TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			SBXMLCore.TElXMLDOMElement SignElement = CreateSOAPSignatureElement();
			try
			{
				base.Sign(SignElement, Certificate, IncludeKey, IncludeKeyValue, IncludeDataParams);
			}
			catch
			{
				SignElement.ParentNode.RemoveChild(SignElement);
				throw;
			}
		}
		
		public void Sign(SBCustomCertStorage.TElCustomCertStorage CertStorage)
		{
			Sign(CertStorage, true);
		}
		
		public void Sign(SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey)
		{
			Sign(CertStorage, IncludeKey, true, 8);
		}
		
		/// <summary>
		/// Same wrap, sign and roll-back sequence as the certificate overload, using a certificate
		/// storage.
		/// </summary>
		public void Sign(SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			SBXMLCore.TElXMLDOMElement SignElement = CreateSOAPSignatureElement();
			try
			{
				base.Sign(SignElement, CertStorage, IncludeKey, IncludeKeyValue, IncludeDataParams);
			}
			catch
			{
				SignElement.ParentNode.RemoveChild(SignElement);
				throw;
			}
		}
		
		/// <summary>
		/// Same sequence for explicit key data and signature method.
		/// </summary>
		public void Sign(SBXMLSec.TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey)
		{
			SBXMLCore.TElXMLDOMElement SignElement = CreateSOAPSignatureElement();
			try
			{
				base.Sign(SignElement, KeyData, SignatureMethod, IncludeKey);
			}
			catch
			{
				SignElement.ParentNode.RemoveChild(SignElement);
				throw;
			}
		}
		
		/// <summary>
		/// The explicit-parent Sign overloads are rejected with 729612, matching the
		/// InitiateAsyncSign overloads above.
		/// </summary>
		public override void Sign(SBXMLCore.TElXMLDOMElement ParentElement, SBX509.TElX509Certificate Certificate, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			throw new EElXMLSOAPSecurityError(729612, "This combination of parameters could not be used for this signature handler");
		}
		
		public override void Sign(SBXMLCore.TElXMLDOMElement ParentElement, SBCustomCertStorage.TElCustomCertStorage CertStorage, bool IncludeKey, bool IncludeKeyValue, short IncludeDataParams)
		{
			throw new EElXMLSOAPSecurityError(729612, "This combination of parameters could not be used for this signature handler");
		}
		
		public override void Sign(SBXMLCore.TElXMLDOMElement ParentElement, SBXMLSec.TElXMLKeyInfoData KeyData, short SignatureMethod, bool IncludeKey)
		{
			throw new EElXMLSOAPSecurityError(729612, "This combination of parameters could not be used for this signature handler");
		}
		
		/// <summary>
		/// ID, Actor and MustUnderstand all route through the getters and setters, so they switch
		/// from buffered fields to wrapper attributes once FCalculated is true.
		/// </summary>
		public string ID
		{
			get
			{
				return GetID();
			}
			set
			{
				SetID(value);
			}
		}
		
		public string Actor
		{
			get
			{
				return GetActor();
			}
			set
			{
				SetActor(value);
			}
		}
		
		public string MustUnderstand
		{
			get
			{
				return GetMustUnderstand();
			}
			set
			{
				SetMustUnderstand(value);
			}
		}
		
		/// <summary>
		/// Returns the shared descriptor, not a new one.
		/// </summary>
		public override TElXMLSOAPCustomSignatureHandler.MetaClass GetMetaClass()
		{
			return TElXMLSOAPSignatureHandler.MetaClass.fInstance;
		}
	}
}
