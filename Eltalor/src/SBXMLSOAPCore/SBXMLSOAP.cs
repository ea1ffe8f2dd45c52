/*
 * Wraps a SOAP envelope's DOM element in a tree of objects that can be read and built. Loading
 * starts at the envelope: it looks up the Header and Body children in its own namespace and wraps
 * each one. Header and Body then wrap each element child as a header block or body entry and keep
 * them in a list. Each wrapper owns the child wrappers it creates and frees them on Clear and
 * Destroy, and reloading rebuilds the lists from scratch. Each class has a nested MetaClass
 * singleton whose @new overloads mirror its constructors, so instances can be created through a
 * class reference.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using SBConstants;
using SBUtils;
using SBTypes;
using SBStrUtils;
using SBMD5;
using SBRandom;
using SBMessages;
using SBXMLDefs;
using SBXMLCore;
using SBX509;
using SBSharedResource;
using SBXMLUtils;
using SBXMLEnc;
using SBXMLPath;
using SBXMLC14N;
using SBXMLSec;
using SBBase64;
using SBXMLTransform;
using SBCustomCertStorage;
using static SBUtils.__Global;
using static SBXMLUtils.__Global;
using static SBXMLCore.__Global;

namespace SBXMLSOAPCore
{
	internal class TElXMLSOAPHeader : TElXMLSOAPElement
	{
		/// <summary>
		/// Owned header block wrappers, one for each element child of the header element, in
		/// document order; filled through LoadBlockFromXML and emptied by ClearBlocks.
		/// </summary>
		private System.Collections.ArrayList FBlocks;
		
		private void ClearBlocks()
		{
			// The header owns its block wrappers, so each one is freed before the list is emptied,
			// and its slot is set to null so the list holds no freed object in the meantime.
			int Last = FBlocks.Count - 1;
			for (int i = 0; i <= Last; i++)
			{
				((TElXMLSOAPHeaderBlock)(FBlocks[i])).Free();
				FBlocks[i] = null;
			}

			FBlocks.Clear();
		}
		
		private TElXMLSOAPHeaderBlock GetBlock(int Index)
		{
			TElXMLSOAPHeaderBlock Result;
			// Valid indexes run from 0 to BlockCount - 1; with 3 blocks, index 3 or -1 throws
			// instead of returning null.
			if ((Index < 0) || (Index >= FBlocks.Count))
			{
				throw new EElXMLSOAPError(724995, "Index out of bounds ({0}).", Index);
			}

			Result = (FBlocks[Index] as TElXMLSOAPHeaderBlock);

			return Result;
		}
		
		private int GetBlockCount()
		{
			int Result;
			Result = FBlocks.Count;
			return Result;
		}
		
		public TElXMLSOAPHeader(short AVersion, string ANamespaceURI) : this(AVersion, ANamespaceURI, "Header")
		{
		}

		/// <summary>
		/// Starts with an empty block list; blocks appear only after LoadFromXML or
		/// LoadBlockFromXML.
		/// </summary>
		public TElXMLSOAPHeader(short AVersion, string ANamespaceURI, string AName) : base(AVersion, ANamespaceURI, AName)
		{
			FBlocks = new System.Collections.ArrayList();
		}

		public TElXMLSOAPHeader(TElXMLDOMElement ParentElement, short AVersion, string ANamespaceURI) : this(ParentElement, (TElXMLDOMElement)null, AVersion, ANamespaceURI, "Header")
		{
		}
		
		public TElXMLSOAPHeader(TElXMLDOMElement ParentElement, TElXMLDOMElement BeforeChild, short AVersion, string ANamespaceURI, string AName) : base(ParentElement, BeforeChild, AVersion, ANamespaceURI, AName)
		{
			FBlocks = new System.Collections.ArrayList();
		}
		
		/// <summary>
		/// Clear runs first so the block wrappers are freed while the list still exists; only then
		/// is the list itself freed.
		/// </summary>
		public override void Destroy()
		{
			Clear();
			object Temp = FBlocks;
			FreeAndNil(ref Temp);
			FBlocks = (System.Collections.ArrayList)Temp;
			base.Destroy();
		}
		
		public override void Clear()
		{
			base.Clear();
			ClearBlocks();
		}
		
		/// <summary>
		/// Drops the existing wrappers before reading again, so repeated calls never duplicate
		/// blocks. Because clearing comes before the null check, the old blocks are gone even when
		/// this throws. Only element children become blocks; text, comments and other node types
		/// are skipped.
		/// </summary>
		public void ReloadBlocks()
		{
			ClearBlocks();
			if (FXMLElement == null)
			{
				throw new EElXMLSOAPError(729103, "Header element is not loaded");
			}
				
			TElXMLDOMNode Node = FXMLElement.FirstChild;
			while (Node != null)
			{
				if (Node.NodeType == ELEMENT_NODE)
				{
					LoadBlockFromXML((Node as TElXMLDOMElement));
				}
						
				Node = Node.NextSibling;
			}
		}

		public override void LoadFromXML(TElXMLDOMElement Element)
		{
			// The base load comes first because ReloadBlocks walks the children of FXMLElement.
			base.LoadFromXML(Element);
			ReloadBlocks();
		}
		
		/// <summary>
		/// Each block gets the header's namespace. The block is added to the list only after it
		/// loads, and a block that fails to load is freed before the exception is rethrown. As a
		/// result, the list never holds a half-loaded block, while blocks loaded earlier stay in
		/// it.
		/// </summary>
		public TElXMLSOAPHeaderBlock LoadBlockFromXML(TElXMLDOMElement Element)
		{
			TElXMLSOAPHeaderBlock Result = new TElXMLSOAPHeaderBlock(FNamespaceURI);
			try {
				Result.LoadFromXML(Element);
				FBlocks.Add(Result);
			}
			catch (Exception E) {
				
				object Temp = Result;
				FreeAndNil(ref Temp);
				Result = (TElXMLSOAPHeaderBlock)Temp;
				throw;
			}

			return Result;
		}
		
		public int BlockCount {
			get
			{
				int Result;
				Result = GetBlockCount();
				return Result;
			}
		}
		
		/// <summary>
		/// Exposed to other .NET languages as "Blocks"; out-of-range indexes throw through
		/// GetBlock.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Blocks")]
		public TElXMLSOAPHeaderBlock this[int Index] 
		{
			get
			{
				TElXMLSOAPHeaderBlock Result;
				Result = GetBlock(Index);
				return Result;
			}	
		}

		public override TElXMLSOAPElement.MetaClass GetMetaClass()
		{
			return TElXMLSOAPHeader.MetaClass.fInstance;
		}
		
		public class MetaClass : TElXMLSOAPElement.MetaClass
		{
			internal static readonly MetaClass fInstance;
			public MetaClass()
			{
            }

			public new static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}
			
			public override Type ActualType
			{
				get
				{
					return typeof(TElXMLSOAPHeader);
				}
			}
			
			public object @new(short AVersion, string ANamespaceURI)
			{
				return new TElXMLSOAPHeader(AVersion, ANamespaceURI);
			}
			
			public override object @new(short AVersion, string ANamespaceURI, string AName)
			{
				return new TElXMLSOAPHeader(AVersion, ANamespaceURI, AName);
			}
			
			public object @new(TElXMLDOMElement ParentElement, short AVersion, string ANamespaceURI)
			{
				return new TElXMLSOAPHeader(ParentElement, AVersion, ANamespaceURI);
			}
			
			public override object @new(TElXMLDOMElement ParentElement, TElXMLDOMElement BeforeChild, short AVersion, string ANamespaceURI, string AName)
			{
				return new TElXMLSOAPHeader(ParentElement, BeforeChild, AVersion, ANamespaceURI, AName);
			}

            /// <summary>
            /// Builds the single instance returned by Instance and GetMetaClass.
            /// </summary>
            static MetaClass()
            {
                fInstance = new MetaClass(); 
            }
        }

    }

	/// <summary>
	/// Wraps one element child of a SOAP body for reading. It keeps only a reference to the element
	/// and the namespace used for encodingStyle, and it cannot be saved.
	/// </summary>
	internal class TElXMLSOAPBodyEntry : TElXMLCustomElement
	{
		/// <summary>
		/// Namespace in which the encodingStyle attribute is read and written; the body passes its
		/// own namespace in.
		/// </summary>
		private string FNamespaceURI;
		
		/// <summary>
		/// Reads encodingStyle in FNamespaceURI from the wrapped element; throws when no element
		/// has been loaded.
		/// </summary>
		private string GetEncodingStyle()
		{
			string Result = null;
			if (FXMLElement == null)
			{
				throw new EElXMLSOAPError(729104, "Header block is not loaded");
			}
				
			Result = FXMLElement.GetAttributeNS(FNamespaceURI, "encodingStyle");
			return Result;
		}
		
		private void SetEncodingStyle(string Value)
		{
			if (FXMLElement == null)
			{
				throw new EElXMLSOAPError(729104, "Header block is not loaded");
			}
				
			// Writes straight into the wrapped DOM element, so the change shows in the document
			// that owns it.
			FXMLElement.SetAttributeNS(FNamespaceURI, "encodingStyle", Value);
		}

		public TElXMLSOAPBodyEntry(string ANamespaceURI)
		{
			FNamespaceURI = ANamespaceURI;
		}
		
		public override void Destroy()
		{
			ReleaseString(ref FNamespaceURI);
			base.Destroy();
		}

		public override void LoadFromXML(TElXMLDOMElement Element)
		{
			// Clear runs first so the previous state is dropped even when the null check below
			// throws.
			Clear();
			
			if (Element == null)
			{
				throw new EElXMLSOAPError(725003, "No XML element available.");
			}
				
			FXMLElement = Element;
		}
		
		public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			// Always throws; entries can only come from existing XML.
			throw new EElXMLSOAPError(729093, "This operation is not supported");
		}
		
		public string EncodingStyle {
			get
			{
				string Result;
				Result = GetEncodingStyle();
				return Result;
			}
			set
			{
				SetEncodingStyle(value);
			}
		}
		
		public string NamespaceURI {
			get
			{
				return FNamespaceURI;
			}
		}
	}

	internal class TElXMLSOAPBody : TElXMLSOAPElement
	{
		/// <summary>
		/// Owned body entry wrappers, one for each element child of the body element, in document
		/// order.
		/// </summary>
		private System.Collections.ArrayList FEntries;
		
		private void ClearEntries()
		{
			// Same ownership rule as the header blocks: free each entry, null its slot, then empty
			// the list.
			int Last = FEntries.Count - 1;
			for (int i = 0; i <= Last; i++)
			{
				((TElXMLSOAPBodyEntry)(FEntries[i])).Free();
				FEntries[i] = null;
			}

			FEntries.Clear();
		}
		
		private TElXMLSOAPBodyEntry GetEntry(int Index)
		{
			TElXMLSOAPBodyEntry Result;
			// Valid indexes run from 0 to EntryCount - 1.
			if ((Index < 0) || (Index >= FEntries.Count))
			{
				throw new EElXMLSOAPError(724995, "Index out of bounds ({0}).", Index);
			}

			Result = (FEntries[Index] as TElXMLSOAPBodyEntry);

			return Result;
		}
		
		private int GetEntryCount()
		{
			int Result;
			Result = FEntries.Count;
			return Result;
		}
		
		public TElXMLSOAPBody(short AVersion, string ANamespaceURI) : this(AVersion, ANamespaceURI, "Body")
		{
		}

		public TElXMLSOAPBody(short AVersion, string ANamespaceURI, string AName) : base(AVersion, ANamespaceURI, AName)
		{
			FEntries = new System.Collections.ArrayList();
		}

		public TElXMLSOAPBody(TElXMLDOMElement ParentElement, short AVersion, string ANamespaceURI) : this(ParentElement, (TElXMLDOMElement)null, AVersion, ANamespaceURI, "Body")
		{
		}
		
		public TElXMLSOAPBody(TElXMLDOMElement ParentElement, TElXMLDOMElement BeforeChild, short AVersion, string ANamespaceURI, string AName) : base(ParentElement, BeforeChild, AVersion, ANamespaceURI, AName)
		{
			FEntries = new System.Collections.ArrayList();
		}
		
		/// <summary>
		/// Entries are freed through Clear before the list itself is freed.
		/// </summary>
		public override void Destroy()
		{
			Clear();
			object Temp = FEntries;
			FreeAndNil(ref Temp);
			FEntries = (System.Collections.ArrayList)Temp;
			base.Destroy();
		}
		
		public override void Clear()
		{
			base.Clear();
			ClearEntries();
		}
		
		/// <summary>
		/// Rebuilds the entry list from the element children of the loaded body element, skipping
		/// non-element nodes. Existing entries are dropped first, even when the body element is
		/// missing and this throws.
		/// </summary>
		public void ReloadEntries()
		{
			ClearEntries();
			if (FXMLElement == null)
			{
				throw new EElXMLSOAPError(729102, "Body element is not loaded");
			}
				
			TElXMLDOMNode Node = FXMLElement.FirstChild;
			while (Node != null)
			{
				if (Node.NodeType == ELEMENT_NODE)
				{
					// Each entry gets the body's namespace for its encodingStyle attribute.
					TElXMLSOAPBodyEntry Entry = new TElXMLSOAPBodyEntry(FNamespaceURI);
					try {
						Entry.LoadFromXML(Node as TElXMLDOMElement);
						FEntries.Add(Entry);
					}
					catch (Exception E) {
						
						// A failed entry is freed and the error rethrown; entries already added
						// stay in the list.
						object Temp = Entry;
						FreeAndNil(ref Temp);
						Entry = (TElXMLSOAPBodyEntry)Temp;
						throw;
					}

				}
						
				Node = Node.NextSibling;
			}
		}

		public override void LoadFromXML(TElXMLDOMElement Element)
		{
			// ReloadEntries depends on FXMLElement, so the base load must run first.
			base.LoadFromXML(Element);
			ReloadEntries();
		}
		
		public int EntryCount {
			get
			{
				int Result;
				Result = GetEntryCount();
				return Result;
			}
		}
		
		/// <summary>
		/// Exposed to other .NET languages as "Entries".
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Entries")]
		public TElXMLSOAPBodyEntry this[int Index] 
		{
			get
			{
				TElXMLSOAPBodyEntry Result;
				Result = GetEntry(Index);
				return Result;
			}	
		}

		public override TElXMLSOAPElement.MetaClass GetMetaClass()
		{
			return TElXMLSOAPBody.MetaClass.fInstance;
		}
		
		/// <summary>
		/// Class reference for the body, shaped like the header's.
		/// </summary>
		public class MetaClass : TElXMLSOAPElement.MetaClass
		{
			internal static readonly MetaClass fInstance;
			public MetaClass()
			{
            }

			public new static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}
			
			public override Type ActualType
			{
				get
				{
					return typeof(TElXMLSOAPBody);
				}
			}
			
			public object @new(short AVersion, string ANamespaceURI)
			{
				return new TElXMLSOAPBody(AVersion, ANamespaceURI);
			}
			
			public override object @new(short AVersion, string ANamespaceURI, string AName)
			{
				return new TElXMLSOAPBody(AVersion, ANamespaceURI, AName);
			}
			
			public object @new(TElXMLDOMElement ParentElement, short AVersion, string ANamespaceURI)
			{
				return new TElXMLSOAPBody(ParentElement, AVersion, ANamespaceURI);
			}
			
			public override object @new(TElXMLDOMElement ParentElement, TElXMLDOMElement BeforeChild, short AVersion, string ANamespaceURI, string AName)
			{
				return new TElXMLSOAPBody(ParentElement, BeforeChild, AVersion, ANamespaceURI, AName);
			}

            static MetaClass()
            {
                fInstance = new MetaClass(); 
            }
        }

    }

	internal class TElXMLSOAPEnvelope : TElXMLSOAPElement
	{
		/// <summary>
		/// Owned wrapper for the Header child; null when the envelope has none or after Clear.
		/// </summary>
		private TElXMLSOAPHeader FHeader;
		/// <summary>
		/// Owned wrapper for the Body child; null when the envelope has none or after Clear.
		/// </summary>
		private TElXMLSOAPBody FBody;
		public TElXMLSOAPEnvelope(short AVersion, string ANamespaceURI) : this(AVersion, ANamespaceURI, "Envelope")
		{
		}

		public TElXMLSOAPEnvelope(short AVersion, string ANamespaceURI, string AName) : base(AVersion, ANamespaceURI, AName)
		{
		}

		public TElXMLSOAPEnvelope(TElXMLDOMElement ParentElement, short AVersion, string ANamespaceURI) : this(ParentElement, (TElXMLDOMElement)null, AVersion, ANamespaceURI, "Envelope")
		{
		}
		
		public TElXMLSOAPEnvelope(TElXMLDOMElement ParentElement, TElXMLDOMElement BeforeChild, short AVersion, string ANamespaceURI, string AName) : base(ParentElement, BeforeChild, AVersion, ANamespaceURI, AName)
		{
		}

		public TElXMLSOAPEnvelope(TElXMLDOMDocument Document, short AVersion, string ANamespaceURI) : this(Document, AVersion, ANamespaceURI, "Envelope")
		{
		}

		/// <summary>
		/// Creates a new envelope as the root of an empty document; a null document, or one that
		/// already has a root, is rejected before any element is made.
		/// </summary>
		public TElXMLSOAPEnvelope(TElXMLDOMDocument Document, short AVersion, string ANamespaceURI, string AName) : base(AVersion, ANamespaceURI, AName)
		{
			if (Document == null)
			{
				throw new EElXMLSOAPError(725002, "No XML document available.");
			}

			if (Document.DocumentElement != null)
			{
				throw new EElXMLSOAPError(729099, "The XML document already contains a DocumentElement");
			}
				
			// Built from FNamespaceURI and FName, read after the base constructor has run.
			FXMLElement = Document.CreateElementNS(FNamespaceURI, FName);
			Document.AppendChild(FXMLElement);

        }
		
		public override void Destroy()
		{
			Clear();
			base.Destroy();
		}
		
		public override void Clear()
		{
			// Frees the header and body wrappers and sets both fields to null, so the Header and
			// Body getters then return null.
			base.Clear();
			object Temp = FHeader;
			FreeAndNil(ref Temp);
			FHeader = (TElXMLSOAPHeader)Temp;
			Temp = FBody;
			FreeAndNil(ref Temp);
			FBody = (TElXMLSOAPBody)Temp;
		}

		public override void LoadFromXML(TElXMLDOMElement Element)
		{
			base.LoadFromXML(Element);
			// Only a Header child in the envelope's own namespace is recognised; when there is
			// none, FHeader is left unchanged.
			TElXMLDOMElement elt = FindChildElement(Element, "Header", FNamespaceURI, "");
			if (elt != (TElXMLDOMElement)null)
			{
				FHeader = new TElXMLSOAPHeader(FVersion, FNamespaceURI);
				FHeader.LoadFromXML(elt);
			}
				
			// Body is looked up the same way; a missing Body leaves FBody unchanged.
			elt = FindChildElement(Element, "Body", FNamespaceURI, "");
			if (elt != (TElXMLDOMElement)null)
			{
				FBody = new TElXMLSOAPBody(FVersion, FNamespaceURI);
				FBody.LoadFromXML(elt);
			}
				
		}
		
		/// <summary>
		/// Throws when a header wrapper already exists. When a body exists, the new header is
		/// inserted before the body element so that Header precedes Body; otherwise it is simply
		/// added under the envelope element.
		/// </summary>
		public void CreateHeader()
		{
			if (FHeader != null)
			{
				throw new EElXMLSOAPError(729101, "SOAP envelope already contain a Header element");
			}
				
			if (Body != null)
			{
				FHeader = new TElXMLSOAPHeader(XMLElement, Body.XMLElement, SOAPVersion, NamespaceURI, "Header");
			}
			else
			{
				FHeader = new TElXMLSOAPHeader(XMLElement, SOAPVersion, NamespaceURI);
			}
				
		}
		
		/// <summary>
		/// Throws when a body wrapper already exists; the new body is added under the envelope
		/// element with no BeforeChild, so it follows any header.
		/// </summary>
		public void CreateBody()
		{
			if (FBody != null)
			{
				throw new EElXMLSOAPError(729100, "SOAP envelope already contain a Body element");
			}
				
			FBody = new TElXMLSOAPBody(XMLElement, SOAPVersion, NamespaceURI);
		}
		
		public TElXMLSOAPHeader Header {
			get
			{
				return FHeader;
			}
		}
		
		public TElXMLSOAPBody Body {
			get
			{
				return FBody;
			}
		}

		public override TElXMLSOAPElement.MetaClass GetMetaClass()
		{
			return TElXMLSOAPEnvelope.MetaClass.fInstance;
		}
		
		public class MetaClass : TElXMLSOAPElement.MetaClass
		{
			internal static readonly MetaClass fInstance;
			public MetaClass()
			{
            }

			public new static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}
			
			public override Type ActualType
			{
				get
				{
					return typeof(TElXMLSOAPEnvelope);
				}
			}
			
			public object @new(short AVersion, string ANamespaceURI)
			{
				return new TElXMLSOAPEnvelope(AVersion, ANamespaceURI);
			}
			
			public override object @new(short AVersion, string ANamespaceURI, string AName)
			{
				return new TElXMLSOAPEnvelope(AVersion, ANamespaceURI, AName);
			}
			
			public object @new(TElXMLDOMElement ParentElement, short AVersion, string ANamespaceURI)
			{
				return new TElXMLSOAPEnvelope(ParentElement, AVersion, ANamespaceURI);
			}

			public override object @new(TElXMLDOMElement ParentElement, TElXMLDOMElement BeforeChild, short AVersion, string ANamespaceURI, string AName)
			{
				return new TElXMLSOAPEnvelope(ParentElement, BeforeChild, AVersion, ANamespaceURI, AName);
			}

			public object @new(TElXMLDOMDocument Document, short AVersion, string ANamespaceURI)
			{
				return new TElXMLSOAPEnvelope(Document, AVersion, ANamespaceURI);
			}

			public object @new(TElXMLDOMDocument Document, short AVersion, string ANamespaceURI, string AName)
			{
				return new TElXMLSOAPEnvelope(Document, AVersion, ANamespaceURI, AName);
			}

            static MetaClass()
            {
                fInstance = new MetaClass(); 
            }
        }
    }
}
