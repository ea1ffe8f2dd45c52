/*
 * Models a DataObjectFormat element that carries an ObjectReference attribute and optional
 * Description, ObjectIdentifier, MimeType and Encoding children, plus a list that owns several
 * such objects. LoadFromXML clears the object and then fills each field from the matching
 * attribute or child element. SaveToXML rebuilds the element from the fields and skips children
 * whose value is empty. The ObjectIdentifier object is created lazily on first access through the
 * property, so IsEmpty and SaveToXML test the field directly to avoid creating it.
 * TElXMLDataObjectFormatList frees the entries it deletes or clears.
 */
using System;
using System.Text;
using SBUtils;
using SBXMLDefs;
using SBXMLCore;
using SBXMLUtils;
using SBXMLTransform;
using SBXMLSec;
using SBCertificateValidator;
using SBX509;
using SBSHA2;
using SBSHA;
using SBMD5;
using SBXCommon;
using SBWinCert;
using SBRDN;
using SBMerkleHashTree;
using SBRTFXMLTransform;
using SBEDDSAXMLTransform;
using SBESXML;
using SBCustomCertStorage;
using SBSHA3;
using SBCrypto;
using SBSocket;
using SBESXMLDefs;
using System.Collections;

namespace SBXMLAdES
{
	internal class TElXMLDataObjectFormat : TElXMLAdESElement
	{
		/// <summary>
		/// Created only on demand by GetObjectIdentifier, and null until then. Destroy frees
		/// whatever object the field holds at that time, including one given through the
		/// ObjectIdentifier setter.
		/// </summary>
		protected TElXMLObjectIdentifier FObjectIdentifier;
		/// <summary>
		/// The string fields start as EmptyXMLString; IsEmpty and SaveToXML treat null and zero
		/// length alike.
		/// </summary>
		protected string FMimeType;
		protected string FDescription;
		protected string FObjectReference;
		protected string FEncoding;
		
		/// <summary>
		/// Creates an identifier for the same version on the first call, so reading the
		/// ObjectIdentifier property never returns null.
		/// </summary>
		protected TElXMLObjectIdentifier GetObjectIdentifier()
		{
			if (FObjectIdentifier == null)
			{
				FObjectIdentifier = new TElXMLObjectIdentifier(FVersion);
			}
			
			return FObjectIdentifier;
		}

		public TElXMLDataObjectFormat(short AVersion) : this(AVersion, "DataObjectFormat")
		{
		}
		
		public TElXMLDataObjectFormat(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}
		
		public TElXMLDataObjectFormat(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
			FDescription = SBXMLDefs.__Global.EmptyXMLString;
			FObjectReference = SBXMLDefs.__Global.EmptyXMLString;
			FMimeType = SBXMLDefs.__Global.EmptyXMLString;
			FEncoding = SBXMLDefs.__Global.EmptyXMLString;
			FObjectIdentifier = null;
		}
		
		public override void Destroy()
		{
			object Temp = FObjectIdentifier;
			SBUtils.__Global.FreeAndNil(ref Temp);
			FObjectIdentifier = Temp as TElXMLObjectIdentifier;
			SBUtils.__Global.ReleaseString(ref FDescription);
			SBUtils.__Global.ReleaseString(ref FObjectReference);
			SBUtils.__Global.ReleaseString(ref FMimeType);
			SBUtils.__Global.ReleaseString(ref FEncoding);
			
			base.Destroy();
		}
		
		public override void Clear()
		{
			base.Clear();
			FDescription = SBXMLDefs.__Global.EmptyXMLString;
			// Keeps an existing identifier object but clears its content, so outside references to
			// it stay valid.
			if (FObjectIdentifier != null)
			{
				FObjectIdentifier.Clear();
			}
			FObjectReference = SBXMLDefs.__Global.EmptyXMLString;
			FMimeType = SBXMLDefs.__Global.EmptyXMLString;
			FEncoding = SBXMLDefs.__Global.EmptyXMLString;
		}
		
		/// <summary>
		/// True only when all four strings have zero length, with null counting as zero, and the
		/// identifier is absent or itself empty. For example, a non-empty ObjectReference alone
		/// makes the element non-empty even with no children.
		/// </summary>
		public override bool IsEmpty()
		{
			return (FDescription == null ? 0 : FDescription.Length) == 0 && (FMimeType == null ? 0 : FMimeType.Length) == 0 && (FEncoding == null ? 0 : FEncoding.Length) == 0 && (FObjectReference == null ? 0 : FObjectReference.Length) == 0 && (FObjectIdentifier == null ? true : FObjectIdentifier.IsEmpty());
		}
		
		/// <summary>
		/// Clear runs first, so fields whose child element is missing keep their empty values
		/// instead of values from an earlier load. The element needs a local name equal to FName
		/// ignoring case and a namespace URI exactly equal to FNamespaceURI, otherwise error 725009
		/// is raised.
		/// </summary>
		public override void LoadFromXML(TElXMLDOMElement Element)
		{
			TElXMLDOMElement TempElement = default(TElXMLDOMElement);
			
			Clear();
			
			if (Element == null) throw new EElXMLAdESError(725003, "No XML element available.");
			if ((!((Element) is TElXMLDOMElement) || SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName)) || !String.Equals(Element.NamespaceURI, FNamespaceURI)) throw new EElXMLAdESError(725009, "Invalid XML element.");
			
			FXMLElement = Element;
			
			FObjectReference = Element["ObjectReference"];
			
			// Each child is looked up by name in FNamespaceURI, and its text is read with
			// GetStrictTextFromXMLElement.
			TempElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "Description", FNamespaceURI);
			if (TempElement != null)
			{
				FDescription = SBXMLUtils.__Global.GetStrictTextFromXMLElement(TempElement);
			}
			
			TempElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "ObjectIdentifier", FNamespaceURI);
			if (TempElement != null)
			{
				// Goes through the property, so an identifier object is created on demand before
				// the child is loaded into it.
				ObjectIdentifier.LoadFromXML(TempElement);
			}
			
			TempElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "MimeType", FNamespaceURI);
			if (TempElement != null)
			{
				FMimeType = SBXMLUtils.__Global.GetStrictTextFromXMLElement(TempElement);
			}
			
			TempElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "Encoding", FNamespaceURI);
			if (TempElement != null)
			{
				FEncoding = SBXMLUtils.__Global.GetStrictTextFromXMLElement(TempElement);
			}
		}
		
		/// <summary>
		/// Creates the wrapper in Document, records it in FXMLElement and always writes the
		/// ObjectReference attribute. It then appends only the non-empty children, in the order
		/// Description, ObjectIdentifier, MimeType, Encoding. For example, with Description
		/// "Invoice" and MimeType "text/xml" set and the rest empty, the result holds the attribute
		/// plus two children, Description then MimeType. The caller must attach the returned
		/// element.
		/// </summary>
		public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			TElXMLDOMElement result = default(TElXMLDOMElement);
			if (Document == null) throw new EElXMLAdESError(725002, "No XML document available.");
			
			result = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = result;
			
			result["ObjectReference"] = FObjectReference;
			
			// With a formatter, the text child is appended through AppendElementWithText; without
			// one, the text is added to the new element before it is appended.
			if ((FDescription == null ? 0 : FDescription.Length) > 0)
			{
				TElXMLDOMElement Element = Document.CreateElementNS(FNamespaceURI, "Description");
				if (Formatter != null)
				{
					Formatter.AppendElementWithText(result, Element, FDescription, 0);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FDescription, Element);
					result.AppendChild(Element);
				}
			}
			
			// Tests the field rather than the property, so saving does not create an identifier
			// object.
			if (FObjectIdentifier != null && !FObjectIdentifier.IsEmpty())
			{
				if (Formatter != null)
				{
					Formatter.AppendElement(result, FObjectIdentifier, Document);
				}
				else
				{
					TElXMLDOMElement Element = FObjectIdentifier.SaveToXML(Document);
					result.AppendChild(Element);
				}
			}
			
			if ((FMimeType == null ? 0 : FMimeType.Length) > 0)
			{
				TElXMLDOMElement Element = Document.CreateElementNS(FNamespaceURI, "MimeType");
				if (Formatter != null)
				{
					Formatter.AppendElementWithText(result, Element, FMimeType, 0);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FMimeType, Element);
					result.AppendChild(Element);
				}
			}
			
			if ((FEncoding == null ? 0 : FEncoding.Length) > 0)
			{
				TElXMLDOMElement Element = Document.CreateElementNS(FNamespaceURI, "Encoding");
				if (Formatter != null)
				{
					Formatter.AppendElementWithText(result, Element, FEncoding, 0);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FEncoding, Element);
					result.AppendChild(Element);
				}
			}
			
			return result;
		}

		public string Description
		{
			get
			{
				return FDescription;
			}
			
			set
			{
				FDescription = value;
			}
		}

		/// <summary>
		/// The getter creates the object on demand; the setter stores the given object as it is,
		/// and Destroy later frees it if it is still held.
		/// </summary>
		public TElXMLObjectIdentifier ObjectIdentifier
		{
			get
			{
				return GetObjectIdentifier();
			}
			
			set
			{
				FObjectIdentifier = value;
			}
		}

		public string MimeType
		{
			get
			{
				return FMimeType;
			}
			
			set
			{
				FMimeType = value;
			}
		}

		public string Encoding
		{
			get
			{
				return FEncoding;
			}
			
			set
			{
				FEncoding = value;
			}
		}

		public string ObjectReference
		{
			get
			{
				return FObjectReference;
			}
			
			set
			{
				FObjectReference = value;
			}
		}

		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}
		
		public class MetaClass : TElXMLAdESElement.MetaClass
		{
			static internal readonly MetaClass fInstance = new MetaClass();

			public MetaClass() : base()
			{
			}
			
			public static MetaClass Instance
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
					return typeof(TElXMLDataObjectFormat);
				}
			}
			
			public object @new(short AVersion)
			{
				return new TElXMLDataObjectFormat(AVersion);
			}
			
			public object @new(short AVersion, string AName)
			{
				return new TElXMLDataObjectFormat(AVersion, AName);
			}
			
			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLDataObjectFormat(AVersion, AName, SupportedV141);
			}
		}
	}
	
	/// <summary>
	/// Holds TElXMLDataObjectFormat entries in insertion order and owns them: Delete and Clear free
	/// entries, and Destroy clears the list before releasing the ArrayList.
	/// </summary>
	internal class TElXMLDataObjectFormatList : TSBDisposableBase
	{
		protected ArrayList FDataObjectFormats;
		
		protected int GetCount()
		{
			return FDataObjectFormats.Count;
		}
		
		protected TElXMLDataObjectFormat GetDataObjectFormat(int Index)
		{
			TElXMLDataObjectFormat Temp = default(TElXMLDataObjectFormat);
			if (Index >= 0 && Index < Count)
			{
				Temp = FDataObjectFormats[Index] as TElXMLDataObjectFormat;
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			
			return Temp;
		}
		
		public TElXMLDataObjectFormatList()
		{
			FDataObjectFormats = new ArrayList();
		}
		
		public override void Destroy()
		{
			Clear();
			object Temp = FDataObjectFormats;
			SBUtils.__Global.FreeAndNil(ref Temp);
			FDataObjectFormats = Temp as ArrayList;
			
			base.Destroy();
		}
		
		/// <summary>
		/// Returns the new index, or -1 without adding anything when ADataObjectFormat is null.
		/// </summary>
		public int Add(TElXMLDataObjectFormat ADataObjectFormat)
		{
			int result = 0;
			if (ADataObjectFormat != null)
			{
				result = FDataObjectFormats.Add(ADataObjectFormat);
			}
			else
			{
				result = -1;
			}
			
			return result;
		}
		
		/// <summary>
		/// Has no null or range check; ArrayList.Insert throws ArgumentOutOfRangeException when
		/// Index is below 0 or above Count.
		/// </summary>
		public void Insert(int Index, TElXMLDataObjectFormat ADataObjectFormat)
		{
			FDataObjectFormats.Insert(Index, ADataObjectFormat);
		}
		
		/// <summary>
		/// Frees the entry before removing it; an out-of-range index raises error 724995.
		/// </summary>
		public void Delete(int Index)
		{
			if (Index >= 0 && Index < Count)
			{
				(FDataObjectFormats[Index] as TElXMLDataObjectFormat).Free();
				FDataObjectFormats.RemoveAt(Index);
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
		}
		
		public void Clear()
		{
			for (int i = 0; i < FDataObjectFormats.Count; i++)
			{
				(FDataObjectFormats[i] as TElXMLDataObjectFormat).Free();
				FDataObjectFormats[i] = null;
			}
			FDataObjectFormats.Clear();
		}
		
		public int Count
		{
			get
			{
				return GetCount();
			}
		}
		
		/// <summary>
		/// IndexerName gives the indexer the name DataObjectFormat in other .NET languages. It is
		/// read-only, and out-of-range indexes raise error 724995.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("DataObjectFormat")]
		public TElXMLDataObjectFormat this[int Index]
		{
			get
			{
				return GetDataObjectFormat(Index);
			}
		}
	}
}
