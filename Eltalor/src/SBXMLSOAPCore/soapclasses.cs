/*
 * Wraps DOM elements of a SOAP envelope. TElXMLSOAPElement is an abstract base that either binds
 * to an existing element after checking its name and namespace, or creates a new element under a
 * given parent. TElXMLSOAPHeaderBlock exposes the SOAP attributes of a header block as properties.
 * Both keep the wrapped element in the inherited FXMLElement, and SaveToXML throws in both. A
 * header block must be loaded with LoadFromXML before any attribute property is used.
 */
using SBXMLCore;
using static SBUtils.__Global;
using static SBXMLSOAPCore.__Global;

namespace SBXMLSOAPCore
{
	/// <summary>
	/// Subclasses supply the element name, and FName and FNamespaceURI must match a DOM element
	/// exactly for LoadFromXML to accept it.
	/// </summary>
	internal abstract class TElXMLSOAPElement : TElXMLCustomElement
	{
		protected internal string FName;
		protected internal string FNamespaceURI;
		protected internal short FVersion;
		
		public TElXMLSOAPElement(short AVersion, string ANamespaceURI)
			: this(AVersion, "", "")
		{
		}	
		
		/// <summary>
		/// Builds the wrapper without a DOM element, so one must be bound later through
		/// LoadFromXML. A null or empty namespace is replaced by the version's envelope namespace;
		/// for example, version 2 gives the SOAP 1.2 namespace.
		/// </summary>
		public TElXMLSOAPElement(short AVersion, string ANamespaceURI, string AName)
			: base()
		{	
			FVersion = AVersion;
			FName = AName;

			if (ANamespaceURI == null || ANamespaceURI.Length == 0)
				FNamespaceURI = GetSOAPNamespaceURI(FVersion);
			else
				FNamespaceURI = ANamespaceURI;
		}
		
		/// <summary>
		/// Creating an element from only a parent is rejected with error 729093; element creation
		/// goes through the five-argument overload.
		/// </summary>
		public TElXMLSOAPElement(TElXMLDOMElement ParentElement, short AVersion, string ANamespaceURI)
		{
			throw new EElXMLSOAPError(729093, SSOAPUnsupportedOperation);
		}
		
		/// <summary>
		/// Creates the element in the parent's owner document and attaches it, so the new node is
		/// already in the tree when the constructor returns.
		/// </summary>
		public TElXMLSOAPElement(TElXMLDOMElement ParentElement, TElXMLDOMElement BeforeChild, short AVersion, 
			string ANamespaceURI, string AName)
			: base()
		{	
			if (ParentElement == null)
				throw new EElXMLSOAPError(725003, "No XML element available.");

			FVersion = AVersion;
			FName = AName;

			if (ANamespaceURI == null || ANamespaceURI.Length == 0)
				FNamespaceURI = GetSOAPNamespaceURI(FVersion);
			else
				FNamespaceURI = ANamespaceURI;
			
			FXMLElement = ParentElement.OwnerDocument.CreateElementNS(FNamespaceURI, FName);

			// With a null BeforeChild the element becomes the last child; otherwise it is placed
			// directly ahead of BeforeChild.
			if (BeforeChild == null)
				ParentElement.AppendChild(FXMLElement);
			else
				ParentElement.InsertBefore(FXMLElement, BeforeChild);
		}

		/// <summary>
		/// Releases the two name strings before the base class tears down its own state.
		/// </summary>
		public override void Destroy()
		{
			ReleaseString(ref FName);
			ReleaseString(ref FNamespaceURI); 

			base.Destroy();
		}

		public override void LoadFromXML(TElXMLDOMElement Element)
		{
			// Clear is called before validation, so it runs even when the element is then
			// rejected.
			Clear();
			
			if (Element == null)
				throw new EElXMLSOAPError(725003, "No XML element available.");
	
			// Both the local name and the namespace must match. An element with the right name in
			// another SOAP version's namespace is rejected with 725009.
			if (Element.LocalName != FName || Element.NamespaceURI != FNamespaceURI)
				throw new EElXMLSOAPError(725009, "Invalid XML element.");

			FXMLElement = Element;
		}

		public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			throw new EElXMLSOAPError(729093, SSOAPUnsupportedOperation);
		}

		public short SOAPVersion
		{
			get
			{
				return FVersion;
			}
		}

		public string NamespaceURI
		{
			get
			{
				return FNamespaceURI;
			}
		}

		virtual public MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}

		public class MetaClass
		{
			/// <summary>
			/// A single shared instance, created by the static constructor and returned through
			/// Instance and GetMetaClass.
			/// </summary>
			internal static readonly MetaClass fInstance;

			public MetaClass()
			{
			}
		
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
		
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}
		
			virtual public System.Type ActualType
			{
				get
				{
					return typeof(TElXMLSOAPElement);
				}
			}

			public object @new(short AVersion, string ANamespaceURI)
			{
				throw new System.Exception("abstract method");
			}
		
			virtual public object @new(short AVersion, string ANamespaceURI, string AName)
			{
				throw new System.Exception("abstract method");
			}
		
			public object @new(TElXMLDOMElement ParentElement, short AVersion, string ANamespaceURI)
			{	
				throw new System.Exception("abstract method");
			}
		
			virtual public object @new(TElXMLDOMElement ParentElement, TElXMLDOMElement BeforeChild, short AVersion, 
				string ANamespaceURI, string AName)
			{	
				throw new System.Exception("abstract method");
			}
		}
	}


	/// <summary>
	/// Wraps one child of a SOAP Header. Unlike TElXMLSOAPElement, it accepts any element on load,
	/// with no name or namespace check.
	/// </summary>
	internal class TElXMLSOAPHeaderBlock : TElXMLCustomElement
	{
		/// <summary>
		/// Every attribute read and write uses this namespace; for example, Actor reads the actor
		/// attribute in it, and attributes in other namespaces are not seen.
		/// </summary>
		private string FSOAPNamespaceURI;

		/// <summary>
		/// Each getter and setter first checks FXMLElement and throws 729104 if LoadFromXML has not
		/// yet bound an element.
		/// </summary>
		private string GetActor()
		{
			if (FXMLElement == null)
				throw new EElXMLSOAPError(729104, SSOAPHeaderBlockNotLoaded);
	
			return FXMLElement.GetAttributeNS(FSOAPNamespaceURI, "actor");
		}

		private string GetEncodingStyle()
		{
			if (FXMLElement == null)
				throw new EElXMLSOAPError(729104, SSOAPHeaderBlockNotLoaded);
	
			return FXMLElement.GetAttributeNS(FSOAPNamespaceURI, "encodingStyle");
		}

		private string GetMustUnderstand()
		{
			if (FXMLElement == null)
				throw new EElXMLSOAPError(729104, SSOAPHeaderBlockNotLoaded);
	
			return FXMLElement.GetAttributeNS(FSOAPNamespaceURI, "mustUnderstand");
		}

		private string GetRelay()
		{
			if (FXMLElement == null)
				throw new EElXMLSOAPError(729104, SSOAPHeaderBlockNotLoaded);
	
			return FXMLElement.GetAttributeNS(FSOAPNamespaceURI, "relay");
		}

		private string GetRole()
		{
			if (FXMLElement == null)
				throw new EElXMLSOAPError(729104, SSOAPHeaderBlockNotLoaded);
	
			return FXMLElement.GetAttributeNS(FSOAPNamespaceURI, "role");
		}

		private void SetActor(string Value)
		{
			if (FXMLElement == null)
				throw new EElXMLSOAPError(729104, SSOAPHeaderBlockNotLoaded);
	
			FXMLElement.SetAttributeNS(FSOAPNamespaceURI, "actor", Value);
		}

		private void SetEncodingStyle(string Value)
		{
			if (FXMLElement == null)
				throw new EElXMLSOAPError(729104, SSOAPHeaderBlockNotLoaded);
	
			FXMLElement.SetAttributeNS(FSOAPNamespaceURI, "encodingStyle", Value);
		}

		private void SetMustUnderstand(string Value)
		{
			if (FXMLElement == null)
				throw new EElXMLSOAPError(729104, SSOAPHeaderBlockNotLoaded);
	
			FXMLElement.SetAttributeNS(FSOAPNamespaceURI, "mustUnderstand", Value);
		}

		private void SetRelay(string Value)
		{
			if (FXMLElement == null)
				throw new EElXMLSOAPError(729104, SSOAPHeaderBlockNotLoaded);
	
			FXMLElement.SetAttributeNS(FSOAPNamespaceURI, "relay", Value);
		}

		private void SetRole(string Value)
		{
			if (FXMLElement == null)
				throw new EElXMLSOAPError(729104, SSOAPHeaderBlockNotLoaded);
	
			FXMLElement.SetAttributeNS(FSOAPNamespaceURI, "role", Value);
		}
		
		/// <summary>
		/// Only stores the namespace; no DOM element is attached until LoadFromXML is called.
		/// </summary>
		public TElXMLSOAPHeaderBlock(string ASOAPNamespaceURI)
			: base()
		{
			FSOAPNamespaceURI = ASOAPNamespaceURI;
		}

		public override void Destroy()
		{
			ReleaseString(ref FSOAPNamespaceURI);
			
			base.Destroy();
		}	

		public override void LoadFromXML(TElXMLDOMElement Element)
		{
			Clear();
			
			if (Element == null)
				throw new EElXMLSOAPError(725003, "No XML element available.");

			FXMLElement = Element;
		}
		
		public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			throw new EElXMLSOAPError(729093, SSOAPUnsupportedOperation);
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

		public string EncodingStyle
		{
			get
			{
				return GetEncodingStyle();
			}
			set
			{
				SetEncodingStyle(value);
			}
		}

		public string Role
		{
			get
			{
				return GetRole();
			}
			set
			{	
				SetRole(value);
			}
		}

		/// <summary>
		/// The value is returned as raw attribute text rather than a boolean, so interpreting
		/// values such as "1" or "true" is left to the caller.
		/// </summary>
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

		public string Relay
		{
			get
			{
				return GetRelay();
			}
			set
			{
				SetRelay(value);
			}
		}

		public string SOAPNamespaceURI
		{
			get
			{
				return FSOAPNamespaceURI;
			}
		}
	}
}
