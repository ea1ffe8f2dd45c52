/*
 * Converts three XAdES signed-property elements between DOM elements and fields in memory. The
 * commitment type indication holds an object identifier, either an all-objects flag or a list of
 * object reference strings, and optional qualifiers; the two signature production place forms hold
 * address strings, and the second adds a street address. Each element class clears itself at the
 * start of LoadFromXML, accepts the DOM element only when its local name matches
 * case-insensitively and its namespace matches exactly, then copies child text or nested objects
 * into fields. SaveToXML builds the same shape again and routes appends through a formatter when
 * one is given, otherwise appending directly. A list class keeps commitment indications and frees
 * them on Delete, Clear and Destroy, and every element class has a nested MetaClass singleton that
 * creates instances from a version and a name.
 */
using System;

namespace SBXMLAdES
{

	/// <summary>
	/// Holds one commitment indication: an identifier, either the all-objects flag or object
	/// reference strings, and a list of qualifier elements it creates while loading.
	/// </summary>
	internal class TElXMLCommitmentTypeIndication : TElXMLAdESElement
	{
		
		/// <summary>
		/// When true, SaveToXML writes an empty AllSignedDataObjects element and skips the
		/// FObjectReference strings entirely.
		/// </summary>
		protected bool FAllSignedDataObjects;
		
		/// <summary>
		/// Created in the constructor and kept for the object's lifetime; Clear empties it in place
		/// and Destroy frees it.
		/// </summary>
		protected TElXMLObjectIdentifier FCommitmentTypeId;
		
		/// <summary>
		/// Filled by LoadFromXML with TElXMLCommitmentTypeQualifier items; SaveToXML renames each
		/// item it writes.
		/// </summary>
		protected TElXMLAnyTypeList FCommitmentTypeQualifiers;
		
		/// <summary>
		/// Reference strings in document order; SaveToXML ignores them while FAllSignedDataObjects
		/// is true.
		/// </summary>
		protected SBStringList.TElStringList FObjectReference;
		
		/// <summary>
		/// Uses the default element name and passes false for SupportedV141.
		/// </summary>
		public TElXMLCommitmentTypeIndication(short AVersion) : this(AVersion, "CommitmentTypeIndication", false)
		{
		}
		
		public TElXMLCommitmentTypeIndication(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}
		
		/// <summary>
		/// Builds the three owned sub-objects, so Clear, IsEmpty and the property getters can use
		/// them without null checks until Destroy runs.
		/// </summary>
		public TElXMLCommitmentTypeIndication(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
			FCommitmentTypeId = new TElXMLObjectIdentifier(AVersion, "CommitmentTypeId");
			FCommitmentTypeQualifiers = new TElXMLAnyTypeList();
			FObjectReference = new SBStringList.TElStringList();
			FAllSignedDataObjects = false;
		}

		
		/// <summary>
		/// Each owned field goes through tempObject because FreeAndNil takes a ref object; whatever
		/// value it leaves is cast back into the typed field before the base class is destroyed.
		/// </summary>
		public override void Destroy()
		{
			object tempObject;
			
			tempObject = FObjectReference;
			SBUtils.__Global.FreeAndNil(ref tempObject);
			FObjectReference = (SBStringList.TElStringList) (tempObject);
			tempObject = FCommitmentTypeId;
			SBUtils.__Global.FreeAndNil(ref tempObject);
			FCommitmentTypeId = (TElXMLObjectIdentifier) (tempObject);
			tempObject = FCommitmentTypeQualifiers;
			SBUtils.__Global.FreeAndNil(ref tempObject);
			FCommitmentTypeQualifiers = (TElXMLAnyTypeList) (tempObject);
			base.Destroy();
		}

		
		/// <summary>
		/// Empties the owned objects without replacing them, so references that callers got from
		/// the property getters stay valid after Clear.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			FCommitmentTypeId.Clear();
			FCommitmentTypeQualifiers.Clear();
			FObjectReference.Clear();
			FAllSignedDataObjects = false;
		}

		
		/// <summary>
		/// True only when the flag is false, the identifier reports empty and both lists have zero
		/// entries; setting just the flag makes the element non-empty.
		/// </summary>
		public override bool IsEmpty()
		{
			bool result = default(bool);
			result = (!FAllSignedDataObjects && FCommitmentTypeId.IsEmpty()) && FCommitmentTypeQualifiers.Count == 0 && FObjectReference.Count == 0;
			
			return result;
		}

		
		/// <summary>
		/// Replaces all state with the contents of Element; an exception thrown partway leaves
		/// whatever had been loaded up to that point.
		/// </summary>
		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			SBXMLCore.TElXMLDOMElement TempNode = default(SBXMLCore.TElXMLDOMElement);
			SBXMLCore.TElXMLDOMNode DOMNode = default(SBXMLCore.TElXMLDOMNode);
			TElXMLCommitmentTypeQualifier item = default(TElXMLCommitmentTypeQualifier);
			// Clearing first means children missing from Element leave their fields at their
			// cleared values rather than at values from an earlier load.
			Clear();
			if (Element == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
			}
			// The local name is compared case-insensitively against FName, but the namespace must
			// match FNamespaceURI exactly, or the method throws.
			if ((Element is SBXMLCore.TElXMLDOMElement) && (SBStrUtils.__Global.LowerCase(Element.LocalName) == SBStrUtils.__Global.LowerCase(FName) && Element.NamespaceURI == FNamespaceURI))
			{
				FXMLElement = Element;
				// A missing CommitmentTypeId child is not an error; the identifier simply stays
				// cleared.
				TempNode = SBXMLSec.__Global.FindChildElementXAdES(Element, "CommitmentTypeId", FNamespaceURI);
				if (TempNode != null)
				{
					FCommitmentTypeId.LoadFromXML(TempNode);
				}
				// Only the presence of the child counts; its content is never read.
				TempNode = SBXMLSec.__Global.FindChildElementXAdES(Element, "AllSignedDataObjects", FNamespaceURI);
				if (TempNode != null)
				{
					FAllSignedDataObjects = true;
				}
				// Walks the direct children itself: node type 1 is an element node, and any child
				// whose local name matches "ObjectReference" case-insensitively is added, whatever
				// its namespace. References are read even when AllSignedDataObjects was found, so
				// both can be loaded together.
				DOMNode = Element.FirstChild;
				while (DOMNode != null)
				{
					if ((DOMNode.NodeType == 1) && (SBStrUtils.__Global.LowerCase(DOMNode.LocalName) == SBStrUtils.__Global.LowerCase("ObjectReference")))
					{
						FObjectReference.Add(SBXMLUtils.__Global.GetStrictTextFromXMLElement(DOMNode as SBXMLCore.TElXMLDOMElement));
					}
					DOMNode = DOMNode.NextSibling;
				}
				// Qualifiers are read only from inside a CommitmentTypeQualifiers container;
				// qualifier elements placed directly under Element are not picked up.
				TempNode = SBXMLSec.__Global.FindChildElementXAdES(Element, "CommitmentTypeQualifiers", FNamespaceURI);
				if (TempNode != null)
				{
					DOMNode = TempNode.FirstChild;
					while (DOMNode != null)
					{
						if ((DOMNode.NodeType == 1) && (SBStrUtils.__Global.LowerCase(DOMNode.LocalName) == SBStrUtils.__Global.LowerCase("CommitmentTypeQualifier")))
						{
							// Each qualifier is created with this element's version. If its load
							// throws, only that item is freed and the exception is rethrown;
							// qualifiers added before it stay in the list.
							item = new TElXMLCommitmentTypeQualifier(FVersion);
							try
							{
								item.LoadFromXML(DOMNode as SBXMLCore.TElXMLDOMElement);
								FCommitmentTypeQualifiers.Add(item);
							}
							catch (System.Exception)
							{
								object tempObject;
								
								tempObject = item;
								SBUtils.__Global.FreeAndNil(ref tempObject);
								item = (TElXMLCommitmentTypeQualifier) (tempObject);
								throw;
							}
						}
						DOMNode = DOMNode.NextSibling;
					}
				}
			}
			else
			{
				throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
			}
		}

		
		/// <summary>
		/// Builds a new element every call and records it in FXMLElement; the identifier is always
		/// written first, even when it is empty.
		/// </summary>
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			SBXMLCore.TElXMLDOMElement result = default(SBXMLCore.TElXMLDOMElement);
			SBXMLCore.TElXMLDOMElement Element = default(SBXMLCore.TElXMLDOMElement);
			SBXMLCore.TElXMLDOMElement ObjectReference = default(SBXMLCore.TElXMLDOMElement);
			SBXMLCore.TElXMLDOMElement CommitmentTypeQualifiers = default(SBXMLCore.TElXMLDOMElement);
			int I = 0;
			SBXMLCore.TElXMLDOMElement E = default(SBXMLCore.TElXMLDOMElement);
			if (Document == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
			}
			Element = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = Element;
			// With a formatter, the formatter appends the child; without one, the child's own
			// SaveToXML output is appended directly.
			if (Formatter != null)
			{
				Formatter.AppendElement(Element, FCommitmentTypeId, Document);
			}
			else
			{
				ObjectReference = FCommitmentTypeId.SaveToXML(Document);
				Element.AppendChild(ObjectReference);
			}
			// The flag and the reference list exclude each other on output: a true flag writes one
			// empty AllSignedDataObjects element and no ObjectReference elements.
			if (FAllSignedDataObjects)
			{
				ObjectReference = Document.CreateElementNS(FNamespaceURI, "AllSignedDataObjects");
				if (Formatter != null)
				{
					Formatter.AppendElement(Element, ObjectReference);
				}
				else
				{
					Element.AppendChild(ObjectReference);
				}
			}
			else
			{
				{
					I = 0;
					int stop = (int)(FObjectReference.Count - 1);
					if (I <= stop)
					{
						do
						{
							// Each reference string becomes the text of its own ObjectReference
							// element, appended in list order.
							ObjectReference = Document.CreateElementNS(FNamespaceURI, "ObjectReference");
							if (Formatter != null)
							{
								Formatter.AppendElementWithText(Element, ObjectReference, FObjectReference[I], 0);
							}
							else
							{
								SBXMLUtils.__Global.AddTextToXMLElement(FObjectReference[I], ObjectReference);
								Element.AppendChild(ObjectReference);
							}
							I += 1;
						} while (!(I > stop));
					}
				}
			}
			// The container is written only when at least one qualifier exists, so an empty list
			// adds no CommitmentTypeQualifiers element.
			if (FCommitmentTypeQualifiers.Count > 0)
			{
				CommitmentTypeQualifiers = Document.CreateElementNS(FNamespaceURI, "CommitmentTypeQualifiers");
				if (Formatter != null)
				{
					// Element is pushed on the formatter before the qualifiers are appended into
					// the container and popped before the container itself is appended, so the
					// Push and Pop calls must stay paired around the loop.
					Formatter.Push(Element);
				}
				{
					I = 0;
					int stop = (int)(FCommitmentTypeQualifiers.Count - 1);
					if (I <= stop)
					{
						do
						{
							// Overwrites the stored qualifier's name, so the change persists on
							// the item after saving.
							FCommitmentTypeQualifiers[I].FName = "CommitmentTypeQualifier";
							if (Formatter != null)
							{
								Formatter.AppendElement(CommitmentTypeQualifiers, FCommitmentTypeQualifiers[I], Document);
							}
							else
							{
								E = FCommitmentTypeQualifiers[I].SaveToXML(Document);
								CommitmentTypeQualifiers.AppendChild(E);
							}
							I += 1;
						} while (!(I > stop));
					}
				}
				if (Formatter != null)
				{
					Formatter.Pop();
					Formatter.AppendElement(Element, CommitmentTypeQualifiers);
				}
				else
				{
					Element.AppendChild(CommitmentTypeQualifiers);
				}
			}
			// The returned element is the same one stored in FXMLElement.
			result = Element;
			return result;
		}

		
		/// <summary>
		/// Setting this to true leaves the ObjectReference list unchanged, but that list is no
		/// longer written by SaveToXML.
		/// </summary>
		public bool AllSignedDataObjects
		{
			get
			{
				bool result = default(bool);
				result = FAllSignedDataObjects;
				
				return result;
			}
			set
			{
				FAllSignedDataObjects = value;
			}
		}
		
		/// <summary>
		/// Returns the owned object itself; callers change it in place and must not free it,
		/// because Destroy frees it.
		/// </summary>
		public TElXMLObjectIdentifier CommitmentTypeId
		{
			get
			{
				TElXMLObjectIdentifier result = default(TElXMLObjectIdentifier);
				result = FCommitmentTypeId;
				
				return result;
			}
		}
		
		/// <summary>
		/// The list returned here is the one LoadFromXML fills and SaveToXML writes; items added by
		/// callers are named "CommitmentTypeQualifier" when saved.
		/// </summary>
		public TElXMLAnyTypeList CommitmentTypeQualifiers
		{
			get
			{
				TElXMLAnyTypeList result = default(TElXMLAnyTypeList);
				result = FCommitmentTypeQualifiers;
				
				return result;
			}
		}
		
		/// <summary>
		/// Returns the owned string list; edits made through it take effect on the next SaveToXML
		/// call.
		/// </summary>
		public SBStringList.TElStringList ObjectReference
		{
			get
			{
				SBStringList.TElStringList result = default(SBStringList.TElStringList);
				result = FObjectReference;
				
				return result;
			}
		}
		
		/// <summary>
		/// Returns the shared MetaClass singleton, not a new object.
		/// </summary>
		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			TElXMLAdESElement.MetaClass result = default(TElXMLAdESElement.MetaClass);
			result = TElXMLCommitmentTypeIndication.MetaClass.Instance;
			return result;
		}
		
		public new class MetaClass : TElXMLAdESElement.MetaClass
		{
			
			internal static readonly TElXMLCommitmentTypeIndication.MetaClass fInstance;
			
			public MetaClass() : base()
			{
				
			}
			
			public static TElXMLCommitmentTypeIndication.MetaClass Instance
			{
				get
				{
					TElXMLCommitmentTypeIndication.MetaClass result = default(TElXMLCommitmentTypeIndication.MetaClass);
					result = fInstance;
					
					return result;
				}
			}
			
			/// <summary>
			/// The static constructor creates the single instance that Instance returns.
			/// </summary>
			static MetaClass()
			{
				fInstance = new TElXMLCommitmentTypeIndication.MetaClass();
			}
			
			public override System.Type ActualType
			{
				get
				{
					System.Type result = default(System.Type);
					result = typeof(TElXMLCommitmentTypeIndication);
					return result;
				}
			}
			
			/// <summary>
			/// Only the three-argument overload overrides the base MetaClass; this one and the
			/// two-argument one are reachable only through this derived type.
			/// </summary>
			public object @new(short AVersion)
			{
				object result = default(object);
				result = new TElXMLCommitmentTypeIndication(AVersion);
				return result;
			}
			
			public object @new(short AVersion, string AName)
			{
				object result = default(object);
				result = new TElXMLCommitmentTypeIndication(AVersion, AName);
				return result;
			}
			
			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				object result = default(object);
				result = new TElXMLCommitmentTypeIndication(AVersion, AName, SupportedV141);
				return result;
			}
		}
		
	}

	
	/// <summary>
	/// Ordered list that owns its commitment indications: Delete, Clear and Destroy free the items,
	/// so an item added here must not be freed elsewhere.
	/// </summary>
	internal class TElXMLCommitmentTypeIndicationList : SBUtils.TSBDisposableBase
	{
		
		protected System.Collections.ArrayList FCommitmentTypeIndications;
		
		protected int GetCount()
		{
			int result = default(int);
			result = FCommitmentTypeIndications.Count;
			return result;
		}
		
		/// <summary>
		/// Valid indexes run from 0 to Count - 1; for example, with Count 2, index 2 or -1 throws
		/// the library error rather than an ArrayList exception.
		/// </summary>
		protected TElXMLCommitmentTypeIndication GetCommitmentTypeIndication(int Index)
		{
			TElXMLCommitmentTypeIndication result = default(TElXMLCommitmentTypeIndication);
			if ((Index >= 0) && (Index < Count))
			{
				result = ((FCommitmentTypeIndications[Index]) as TElXMLCommitmentTypeIndication);
			}
			else
			{
				throw new SBXMLDefs.EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			return result;
		}
		
		public TElXMLCommitmentTypeIndicationList() : base()
		{
			FCommitmentTypeIndications = new System.Collections.ArrayList();
		}

		
		/// <summary>
		/// Clear runs first so every contained item is freed before the ArrayList holding them is
		/// released.
		/// </summary>
		public override void Destroy()
		{
			object tempObject;
			Clear();
			tempObject = FCommitmentTypeIndications;
			SBUtils.__Global.FreeAndNil(ref tempObject);
			FCommitmentTypeIndications = (System.Collections.ArrayList) (tempObject);
			base.Destroy();
		}
		
		/// <summary>
		/// Returns the new item's position from ArrayList.Add, or -1 without adding anything when
		/// the argument is null.
		/// </summary>
		public int Add(TElXMLCommitmentTypeIndication ACommitmentTypeIndication)
		{
			int result = default(int);
			if (ACommitmentTypeIndication != null)
			{
				result = FCommitmentTypeIndications.Add(ACommitmentTypeIndication);
			}
			else
			{
				result = -1;
			}
			return result;
		}
		
		/// <summary>
		/// Passes straight to ArrayList.Insert, which accepts Index from 0 to Count and throws
		/// ArgumentOutOfRangeException outside that; an inserted item becomes owned like an added
		/// one.
		/// </summary>
		public void Insert(int Index, TElXMLCommitmentTypeIndication ACommitmentTypeIndication)
		{
			FCommitmentTypeIndications.Insert(Index, ACommitmentTypeIndication);
		}
		
		/// <summary>
		/// Frees the item before removing its slot, so any other reference to that item is left
		/// pointing at a freed object.
		/// </summary>
		public void Delete(int Index)
		{
			if ((Index >= 0) && (Index < Count))
			{
				(FCommitmentTypeIndications[Index] as TElXMLCommitmentTypeIndication).Free();
				FCommitmentTypeIndications.RemoveAt(Index);
			}
			else
			{
				throw new SBXMLDefs.EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
		}
		
		/// <summary>
		/// Frees each item and nulls its slot, then empties the list; with Count 0 the loop body
		/// never runs.
		/// </summary>
		public void Clear()
		{
			{
				int stop = (int)(FCommitmentTypeIndications.Count - 1);
				int I = 0;
				if (I <= stop)
				{
					do
					{
						(FCommitmentTypeIndications[I] as TElXMLCommitmentTypeIndication).Free();
						FCommitmentTypeIndications[I] = null;
						I += 1;
					} while (!(I > stop));
				}
			}
			FCommitmentTypeIndications.Clear();
		}
		
		public int Count
		{
			get
			{
				int result = default(int);
				result = GetCount();
				return result;
			}
		}
		
		/// <summary>
		/// Read-only indexer, exposed under the name CommitmentTypeIndication and bounds-checked
		/// through GetCommitmentTypeIndication.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("CommitmentTypeIndication")]
		public TElXMLCommitmentTypeIndication this[int Index]
		{
			get
			{
				TElXMLCommitmentTypeIndication result = default(TElXMLCommitmentTypeIndication);
				result = GetCommitmentTypeIndication(Index);
				return result;
			}
		}
		
	}

	
	/// <summary>
	/// Address of the place where a signature was produced, held as four optional strings, each of
	/// which maps to one child element.
	/// </summary>
	internal class TElXMLSignatureProductionPlace : TElXMLAdESElement
	{
		
		protected string FPostalCode;
		
		protected string FStateOrProvince;
		
		protected string FCountryName;
		
		protected string FCity;
		
		public TElXMLSignatureProductionPlace(short AVersion) : this(AVersion, "SignatureProductionPlace", false)
		{
		}
		
		public TElXMLSignatureProductionPlace(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}
		
		/// <summary>
		/// All four fields start at EmptyXMLString, which IsEmpty and SaveToXML treat the same way
		/// as null.
		/// </summary>
		public TElXMLSignatureProductionPlace(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
			FCity = SBXMLDefs.__Global.EmptyXMLString;
			FStateOrProvince = SBXMLDefs.__Global.EmptyXMLString;
			FPostalCode = SBXMLDefs.__Global.EmptyXMLString;
			FCountryName = SBXMLDefs.__Global.EmptyXMLString;
		}

		
		/// <summary>
		/// Releases each string field by reference before the base class is destroyed.
		/// </summary>
		public override void Destroy()
		{
			SBUtils.__Global.ReleaseString(ref FCity);
			SBUtils.__Global.ReleaseString(ref FStateOrProvince);
			SBUtils.__Global.ReleaseString(ref FPostalCode);
			SBUtils.__Global.ReleaseString(ref FCountryName);
			base.Destroy();
		}

		
		/// <summary>
		/// The type check runs before base.Assign, so a mismatched source throws before anything is
		/// copied; the four strings are then copied from the source.
		/// </summary>
		public override void Assign(TElXMLAdESElement Source)
		{
			if (!(Source is TElXMLSignatureProductionPlace))
			{
				throw new SBXMLDefs.EElXMLAdESError(726275, "Invalid type cast");
			}
			base.Assign(Source);
			FCity = ((TElXMLSignatureProductionPlace) (Source)).FCity;
			FStateOrProvince = ((TElXMLSignatureProductionPlace) (Source)).FStateOrProvince;
			FPostalCode = ((TElXMLSignatureProductionPlace) (Source)).FPostalCode;
			FCountryName = ((TElXMLSignatureProductionPlace) (Source)).FCountryName;
		}

		
		/// <summary>
		/// Resets every field to EmptyXMLString after the base class clears its own state.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			FCity = SBXMLDefs.__Global.EmptyXMLString;
			FStateOrProvince = SBXMLDefs.__Global.EmptyXMLString;
			FPostalCode = SBXMLDefs.__Global.EmptyXMLString;
			FCountryName = SBXMLDefs.__Global.EmptyXMLString;
		}

		
		/// <summary>
		/// Uses IsNullOrEmpty, so a field set to null through a property counts as empty, just like
		/// one that was cleared.
		/// </summary>
		public override bool IsEmpty()
		{
			bool result = default(bool);
			result = (string.IsNullOrEmpty(FCity) && string.IsNullOrEmpty(FStateOrProvince)) && string.IsNullOrEmpty(FPostalCode) && string.IsNullOrEmpty(FCountryName);
			
			return result;
		}

		
		/// <summary>
		/// Each of the four children is optional; a missing child leaves its field at the value
		/// Clear gave it.
		/// </summary>
		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			SBXMLCore.TElXMLDOMElement TempNode = default(SBXMLCore.TElXMLDOMElement);
			Clear();
			if (Element == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
			}
			// Same acceptance rule as the other elements: the local name matches
			// case-insensitively, but the namespace must match exactly.
			if ((Element is SBXMLCore.TElXMLDOMElement) && (SBStrUtils.__Global.LowerCase(Element.LocalName) == SBStrUtils.__Global.LowerCase(FName) && Element.NamespaceURI == FNamespaceURI))
			{
				FXMLElement = Element;
				TempNode = SBXMLSec.__Global.FindChildElementXAdES(Element, "City", FNamespaceURI);
				if (TempNode != null)
				{
					FCity = SBXMLUtils.__Global.GetStrictTextFromXMLElement(TempNode);
				}
				TempNode = SBXMLSec.__Global.FindChildElementXAdES(Element, "StateOrProvince", FNamespaceURI);
				if (TempNode != null)
				{
					FStateOrProvince = SBXMLUtils.__Global.GetStrictTextFromXMLElement(TempNode);
				}
				TempNode = SBXMLSec.__Global.FindChildElementXAdES(Element, "PostalCode", FNamespaceURI);
				if (TempNode != null)
				{
					FPostalCode = SBXMLUtils.__Global.GetStrictTextFromXMLElement(TempNode);
				}
				TempNode = SBXMLSec.__Global.FindChildElementXAdES(Element, "CountryName", FNamespaceURI);
				if (TempNode != null)
				{
					FCountryName = SBXMLUtils.__Global.GetStrictTextFromXMLElement(TempNode);
				}
			}
			else
			{
				throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
			}
		}

		
		/// <summary>
		/// Writes only non-empty fields, always in the order City, StateOrProvince, PostalCode,
		/// CountryName; with every field empty, the result is a bare element with no children.
		/// </summary>
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			SBXMLCore.TElXMLDOMElement result = default(SBXMLCore.TElXMLDOMElement);
			SBXMLCore.TElXMLDOMElement Element = default(SBXMLCore.TElXMLDOMElement);
			SBXMLCore.TElXMLDOMElement TempNode = default(SBXMLCore.TElXMLDOMElement);
			if (Document == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
			}
			Element = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = Element;
			
			// A null or empty City produces no City child at all, rather than an empty element.
			if (!(string.IsNullOrEmpty(FCity)))
			{
				
				TempNode = Document.CreateElementNS(FNamespaceURI, "City");
				if (Formatter != null)
				{
					Formatter.AppendElementWithText(Element, TempNode, FCity, 0);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FCity, TempNode);
					Element.AppendChild(TempNode);
				}
			}
			
			if (!(string.IsNullOrEmpty(FStateOrProvince)))
			{
				
				TempNode = Document.CreateElementNS(FNamespaceURI, "StateOrProvince");
				if (Formatter != null)
				{
					Formatter.AppendElementWithText(Element, TempNode, FStateOrProvince, 0);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FStateOrProvince, TempNode);
					Element.AppendChild(TempNode);
				}
			}
			
			if (!(string.IsNullOrEmpty(FPostalCode)))
			{
				
				TempNode = Document.CreateElementNS(FNamespaceURI, "PostalCode");
				if (Formatter != null)
				{
					Formatter.AppendElementWithText(Element, TempNode, FPostalCode, 0);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FPostalCode, TempNode);
					Element.AppendChild(TempNode);
				}
			}
			
			if (!(string.IsNullOrEmpty(FCountryName)))
			{
				
				TempNode = Document.CreateElementNS(FNamespaceURI, "CountryName");
				if (Formatter != null)
				{
					Formatter.AppendElementWithText(Element, TempNode, FCountryName, 0);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FCountryName, TempNode);
					Element.AppendChild(TempNode);
				}
			}
			result = Element;
			return result;
		}
		
		/// <summary>
		/// Accepts any string, including null; a null or empty value is left out by SaveToXML.
		/// </summary>
		public string City
		{
			get
			{
				string result = default(string);
				result = FCity;
				
				return result;
			}
			set
			{
				FCity = value;
			}
		}
		
		public string StateOrProvince
		{
			get
			{
				string result = default(string);
				result = FStateOrProvince;
				
				return result;
			}
			set
			{
				FStateOrProvince = value;
			}
		}
		
		public string PostalCode
		{
			get
			{
				string result = default(string);
				result = FPostalCode;
				
				return result;
			}
			set
			{
				FPostalCode = value;
			}
		}
		
		public string CountryName
		{
			get
			{
				string result = default(string);
				result = FCountryName;
				
				return result;
			}
			set
			{
				FCountryName = value;
			}
		}
		
		/// <summary>
		/// Returns the singleton for this class, which the base class can use to create a matching
		/// instance.
		/// </summary>
		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			TElXMLAdESElement.MetaClass result = default(TElXMLAdESElement.MetaClass);
			result = TElXMLSignatureProductionPlace.MetaClass.Instance;
			return result;
		}
		
		/// <summary>
		/// Type descriptor for TElXMLSignatureProductionPlace, built the same way as the commitment
		/// indication's MetaClass.
		/// </summary>
		public new class MetaClass : TElXMLAdESElement.MetaClass
		{
			
			internal static readonly TElXMLSignatureProductionPlace.MetaClass fInstance;
			
			public MetaClass() : base()
			{
				
			}
			
			public static TElXMLSignatureProductionPlace.MetaClass Instance
			{
				get
				{
					TElXMLSignatureProductionPlace.MetaClass result = default(TElXMLSignatureProductionPlace.MetaClass);
					result = fInstance;
					
					return result;
				}
			}
			
			/// <summary>
			/// The static constructor creates the single instance that Instance returns.
			/// </summary>
			static MetaClass()
			{
				fInstance = new TElXMLSignatureProductionPlace.MetaClass();
			}
			
			public override System.Type ActualType
			{
				get
				{
					System.Type result = default(System.Type);
					result = typeof(TElXMLSignatureProductionPlace);
					return result;
				}
			}
			
			public object @new(short AVersion)
			{
				object result = default(object);
				result = new TElXMLSignatureProductionPlace(AVersion);
				return result;
			}
			
			public object @new(short AVersion, string AName)
			{
				object result = default(object);
				result = new TElXMLSignatureProductionPlace(AVersion, AName);
				return result;
			}
			
			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				object result = default(object);
				result = new TElXMLSignatureProductionPlace(AVersion, AName, SupportedV141);
				return result;
			}
		}
		
	}

	
	/// <summary>
	/// Second production place form: the same four strings plus StreetAddress, which is read and
	/// written before City.
	/// </summary>
	internal class TElXMLSignatureProductionPlaceV2 : TElXMLAdESElement
	{
		
		protected string FPostalCode;
		
		protected string FStreetAddress;
		
		protected string FStateOrProvince;
		
		protected string FCountryName;
		
		protected string FCity;
		
		public TElXMLSignatureProductionPlaceV2(short AVersion) : this(AVersion, "SignatureProductionPlaceV2", false)
		{
		}
		
		public TElXMLSignatureProductionPlaceV2(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}
		
		/// <summary>
		/// All five fields start at EmptyXMLString, so a new instance reports IsEmpty as true.
		/// </summary>
		public TElXMLSignatureProductionPlaceV2(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
			FStreetAddress = SBXMLDefs.__Global.EmptyXMLString;
			FCity = SBXMLDefs.__Global.EmptyXMLString;
			FStateOrProvince = SBXMLDefs.__Global.EmptyXMLString;
			FPostalCode = SBXMLDefs.__Global.EmptyXMLString;
			FCountryName = SBXMLDefs.__Global.EmptyXMLString;
		}

		
		/// <summary>
		/// Releases all five string fields, including StreetAddress, before the base class is
		/// destroyed.
		/// </summary>
		public override void Destroy()
		{
			SBUtils.__Global.ReleaseString(ref FStreetAddress);
			SBUtils.__Global.ReleaseString(ref FCity);
			SBUtils.__Global.ReleaseString(ref FStateOrProvince);
			SBUtils.__Global.ReleaseString(ref FPostalCode);
			SBUtils.__Global.ReleaseString(ref FCountryName);
			base.Destroy();
		}

		
		/// <summary>
		/// Accepts only another V2 instance; a first-form TElXMLSignatureProductionPlace source
		/// throws even though it shares four of the fields.
		/// </summary>
		public override void Assign(TElXMLAdESElement Source)
		{
			if (!(Source is TElXMLSignatureProductionPlaceV2))
			{
				throw new SBXMLDefs.EElXMLAdESError(726275, "Invalid type cast");
			}
			base.Assign(Source);
			FStreetAddress = ((TElXMLSignatureProductionPlaceV2) (Source)).FStreetAddress;
			FCity = ((TElXMLSignatureProductionPlaceV2) (Source)).FCity;
			FStateOrProvince = ((TElXMLSignatureProductionPlaceV2) (Source)).FStateOrProvince;
			FPostalCode = ((TElXMLSignatureProductionPlaceV2) (Source)).FPostalCode;
			FCountryName = ((TElXMLSignatureProductionPlaceV2) (Source)).FCountryName;
		}

		
		public override void Clear()
		{
			base.Clear();
			FStreetAddress = SBXMLDefs.__Global.EmptyXMLString;
			FCity = SBXMLDefs.__Global.EmptyXMLString;
			FStateOrProvince = SBXMLDefs.__Global.EmptyXMLString;
			FPostalCode = SBXMLDefs.__Global.EmptyXMLString;
			FCountryName = SBXMLDefs.__Global.EmptyXMLString;
		}

		
		/// <summary>
		/// True only when all five fields are null or empty; a street address alone makes the
		/// element non-empty.
		/// </summary>
		public override bool IsEmpty()
		{
			bool result = default(bool);
			result = ((string.IsNullOrEmpty(FStreetAddress) && string.IsNullOrEmpty(FCity)) && string.IsNullOrEmpty(FStateOrProvince)) && string.IsNullOrEmpty(FPostalCode) && string.IsNullOrEmpty(FCountryName);
			
			return result;
		}

		
		/// <summary>
		/// Same loading steps as the first form, with a StreetAddress lookup added at the front;
		/// each child is optional.
		/// </summary>
		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			SBXMLCore.TElXMLDOMElement TempNode = default(SBXMLCore.TElXMLDOMElement);
			Clear();
			if (Element == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
			}
			if ((Element is SBXMLCore.TElXMLDOMElement) && (SBStrUtils.__Global.LowerCase(Element.LocalName) == SBStrUtils.__Global.LowerCase(FName) && Element.NamespaceURI == FNamespaceURI))
			{
				FXMLElement = Element;
				TempNode = SBXMLSec.__Global.FindChildElementXAdES(Element, "StreetAddress", FNamespaceURI);
				if (TempNode != null)
				{
					FStreetAddress = SBXMLUtils.__Global.GetStrictTextFromXMLElement(TempNode);
				}
				FXMLElement = Element;
				TempNode = SBXMLSec.__Global.FindChildElementXAdES(Element, "City", FNamespaceURI);
				if (TempNode != null)
				{
					FCity = SBXMLUtils.__Global.GetStrictTextFromXMLElement(TempNode);
				}
				TempNode = SBXMLSec.__Global.FindChildElementXAdES(Element, "StateOrProvince", FNamespaceURI);
				if (TempNode != null)
				{
					FStateOrProvince = SBXMLUtils.__Global.GetStrictTextFromXMLElement(TempNode);
				}
				TempNode = SBXMLSec.__Global.FindChildElementXAdES(Element, "PostalCode", FNamespaceURI);
				if (TempNode != null)
				{
					FPostalCode = SBXMLUtils.__Global.GetStrictTextFromXMLElement(TempNode);
				}
				TempNode = SBXMLSec.__Global.FindChildElementXAdES(Element, "CountryName", FNamespaceURI);
				if (TempNode != null)
				{
					FCountryName = SBXMLUtils.__Global.GetStrictTextFromXMLElement(TempNode);
				}
			}
			else
			{
				throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
			}
		}

		
		/// <summary>
		/// Writes the non-empty fields in the order StreetAddress, City, StateOrProvince,
		/// PostalCode, CountryName, skipping any that are null or empty.
		/// </summary>
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			SBXMLCore.TElXMLDOMElement result = default(SBXMLCore.TElXMLDOMElement);
			SBXMLCore.TElXMLDOMElement Element = default(SBXMLCore.TElXMLDOMElement);
			SBXMLCore.TElXMLDOMElement TempNode = default(SBXMLCore.TElXMLDOMElement);
			if (Document == null)
			{
				throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
			}
			Element = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = Element;
			
			if (!(string.IsNullOrEmpty(FStreetAddress)))
			{
				
				TempNode = Document.CreateElementNS(FNamespaceURI, "StreetAddress");
				if (Formatter != null)
				{
					Formatter.AppendElementWithText(Element, TempNode, FStreetAddress, 0);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FStreetAddress, TempNode);
					Element.AppendChild(TempNode);
				}
			}
			
			if (!(string.IsNullOrEmpty(FCity)))
			{
				
				TempNode = Document.CreateElementNS(FNamespaceURI, "City");
				if (Formatter != null)
				{
					Formatter.AppendElementWithText(Element, TempNode, FCity, 0);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FCity, TempNode);
					Element.AppendChild(TempNode);
				}
			}
			
			if (!(string.IsNullOrEmpty(FStateOrProvince)))
			{
				
				TempNode = Document.CreateElementNS(FNamespaceURI, "StateOrProvince");
				if (Formatter != null)
				{
					Formatter.AppendElementWithText(Element, TempNode, FStateOrProvince, 0);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FStateOrProvince, TempNode);
					Element.AppendChild(TempNode);
				}
			}
			
			if (!(string.IsNullOrEmpty(FPostalCode)))
			{
				
				TempNode = Document.CreateElementNS(FNamespaceURI, "PostalCode");
				if (Formatter != null)
				{
					Formatter.AppendElementWithText(Element, TempNode, FPostalCode, 0);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FPostalCode, TempNode);
					Element.AppendChild(TempNode);
				}
			}
			
			if (!(string.IsNullOrEmpty(FCountryName)))
			{
				
				TempNode = Document.CreateElementNS(FNamespaceURI, "CountryName");
				if (Formatter != null)
				{
					Formatter.AppendElementWithText(Element, TempNode, FCountryName, 0);
				}
				else
				{
					SBXMLUtils.__Global.AddTextToXMLElement(FCountryName, TempNode);
					Element.AppendChild(TempNode);
				}
			}
			result = Element;
			return result;
		}
		
		/// <summary>
		/// Written as the first child when it is non-empty and omitted when it is null or empty.
		/// </summary>
		public string StreetAddress
		{
			get
			{
				string result = default(string);
				result = FStreetAddress;
				
				return result;
			}
			set
			{
				FStreetAddress = value;
			}
		}
		
		public string City
		{
			get
			{
				string result = default(string);
				result = FCity;
				
				return result;
			}
			set
			{
				FCity = value;
			}
		}
		
		public string StateOrProvince
		{
			get
			{
				string result = default(string);
				result = FStateOrProvince;
				
				return result;
			}
			set
			{
				FStateOrProvince = value;
			}
		}
		
		public string PostalCode
		{
			get
			{
				string result = default(string);
				result = FPostalCode;
				
				return result;
			}
			set
			{
				FPostalCode = value;
			}
		}
		
		public string CountryName
		{
			get
			{
				string result = default(string);
				result = FCountryName;
				
				return result;
			}
			set
			{
				FCountryName = value;
			}
		}
		
		/// <summary>
		/// Returns this class's own MetaClass singleton, so the created type is the V2 form and not
		/// the first form.
		/// </summary>
		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			TElXMLAdESElement.MetaClass result = default(TElXMLAdESElement.MetaClass);
			result = TElXMLSignatureProductionPlaceV2.MetaClass.Instance;
			return result;
		}
		
		public new class MetaClass : TElXMLAdESElement.MetaClass
		{
			
			internal static readonly TElXMLSignatureProductionPlaceV2.MetaClass fInstance;
			
			public MetaClass() : base()
			{
				
			}
			
			public static TElXMLSignatureProductionPlaceV2.MetaClass Instance
			{
				get
				{
					TElXMLSignatureProductionPlaceV2.MetaClass result = default(TElXMLSignatureProductionPlaceV2.MetaClass);
					result = fInstance;
					
					return result;
				}
			}
			
			/// <summary>
			/// The static constructor creates the single instance that Instance returns.
			/// </summary>
			static MetaClass()
			{
				fInstance = new TElXMLSignatureProductionPlaceV2.MetaClass();
			}
			
			public override System.Type ActualType
			{
				get
				{
					System.Type result = default(System.Type);
					result = typeof(TElXMLSignatureProductionPlaceV2);
					return result;
				}
			}
			
			public object @new(short AVersion)
			{
				object result = default(object);
				result = new TElXMLSignatureProductionPlaceV2(AVersion);
				return result;
			}
			
			public object @new(short AVersion, string AName)
			{
				object result = default(object);
				result = new TElXMLSignatureProductionPlaceV2(AVersion, AName);
				return result;
			}
			
			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				object result = default(object);
				result = new TElXMLSignatureProductionPlaceV2(AVersion, AName, SupportedV141);
				return result;
			}
		}
		
	}

	
}
