/*
 * Models three XAdES structures as objects that load from and save to an XML DOM: a
 * revocation-values container, a timestamp validation-data element, and a list that owns
 * validation-data items. The validation-data element owns optional certificate values and
 * revocation values, so it nests a TElXMLRevocationValues. Each LoadFromXML calls Clear first,
 * checks the element's local name (case-insensitively) and its namespace, then reads the Id and
 * the child groups. SaveToXML creates a new element in the given document and writes only
 * non-empty parts, routing children through the formatter when one is given. Every object owns its
 * children and frees them in Destroy.
 */
namespace SBXMLAdES
{
	// The file calls unit-level routines through the unit name; these aliases name the units' __Global classes.
	using SBUtils = global::SBUtils.__Global;
	using SBStrUtils = global::SBStrUtils.__Global;
	using SBXMLDefs = global::SBXMLDefs.__Global;
	using SBXMLSec = global::SBXMLSec.__Global;
	using System;
	using System.Collections;
	using System.Security;
	using System.Security.Cryptography.X509Certificates;
	
	/// <summary>
	/// Holds revocation data in three owned lists. An empty Id string means "no Id", and both
	/// IsEmpty and SaveToXML rely on that.
	/// </summary>
	internal class TElXMLRevocationValues : TElXMLAdESElement
	{
		protected string FID;
		protected TElXMLCRLValues FCRLValues;
		protected TElXMLOCSPValues FOCSPValues;
		protected TElXMLAnyTypeList FOtherValues;
		
		public TElXMLRevocationValues(short AVersion) : this(AVersion, "RevocationValues", false)
		{
		}
		
		public TElXMLRevocationValues(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}
		
		/// <summary>
		/// Creates all three lists up front, so the CRLValues, OCSPValues and OtherValues getters
		/// return a list from construction until Destroy. The shorter constructors default the name
		/// to "RevocationValues" and SupportedV141 to false.
		/// </summary>
		public TElXMLRevocationValues(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
			FCRLValues = new TElXMLCRLValues();
			FOCSPValues = new TElXMLOCSPValues();
			FOtherValues = new TElXMLAnyTypeList();
			FID = SBXMLDefs.EmptyXMLString;
		}
		
		/// <summary>
		/// FreeAndNil takes a ref object, so each field goes through TempObj and the nil result is
		/// cast back, leaving the field null after its list is freed.
		/// </summary>
		public override void  Destroy()
		{
			object TempObj = FCRLValues;
			SBUtils.FreeAndNil(ref TempObj);
			FCRLValues = (TElXMLCRLValues) TempObj;
			TempObj = FOCSPValues;
			SBUtils.FreeAndNil(ref TempObj);
			FOCSPValues = (TElXMLOCSPValues) TempObj;
			TempObj = FOtherValues;
			SBUtils.FreeAndNil(ref TempObj);
			FOtherValues = (TElXMLAnyTypeList) TempObj;
			SBUtils.ReleaseString(ref FID);
			base.Destroy();
		}
		
		/// <summary>
		/// Empties the lists but keeps the list objects alive, unlike
		/// TElXMLTimeStampValidationData.Clear, which frees its children.
		/// </summary>
		public override void  Clear()
		{
			base.Clear();
			
			FCRLValues.Clear();
			FOCSPValues.Clear();
			FOtherValues.Clear();
			FID = SBXMLDefs.EmptyXMLString;
		}
		
		/// <summary>
		/// Returns empty only when the Id has length 0 (null counts as 0) and all three lists hold
		/// no entries. For example, Id "r1" with no values is not empty, so a caller checking
		/// IsEmpty would still save it.
		/// </summary>
		public override bool IsEmpty()
		{
			string TempStr = FID;
			bool Result;
			if ((TempStr != null?TempStr.Length:0) > 0 || FCRLValues.Count > 0 || FOCSPValues.Count > 0 || FOtherValues.Count > 0)
			{
				Result = false;
				return Result;
			}
			
			Result = true;
			return Result;
		}
		
		/// <summary>
		/// Clear runs before validation, so a rejected element leaves this object empty rather than
		/// holding data from an earlier load. Error 725003 means a null element, and 725009 means a
		/// name or namespace mismatch.
		/// </summary>
		public override void  LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			Clear();
			
			if (Element == null)
				throw new global::SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
			if (!(Element is SBXMLCore.TElXMLDOMElement) || SBStrUtils.LowerCase(Element.LocalName) != SBStrUtils.LowerCase(FName) || Element.NamespaceURI != FNamespaceURI)
				throw new global::SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
			
			FXMLElement = Element;
			// The attribute value is stored as returned; a null is later treated the same as an
			// empty string.
			FID = Element["Id"];
			
			// Parsing CRLValues
			SBXMLCore.TElXMLDOMElement ElementCRLValues = SBXMLSec.FindChildElementXAdES(Element, "CRLValues", FNamespaceURI);
			// Only direct children are visited, and the node-type check skips text and comment
			// nodes. Both "CRLValue" and "EncapsulatedCRLValue" names are accepted, and both land
			// in the same list.
			if (ElementCRLValues != null)
			{
				SBXMLCore.TElXMLDOMNode Node = ElementCRLValues.FirstChild;
				while (Node != null)
				{
					if (Node.NodeType == (sbyte) SBXMLCore.TXmlNodeType.ELEMENT_NODE && SBStrUtils.LowerCase(Node.LocalName) == "crlvalue")
					{
						TElXMLEncapsulatedPKIData CRLValue = new TElXMLEncapsulatedPKIData(FVersion, "CRLValue");
						// A child that throws while loading is freed and dropped, and the
						// exception is swallowed, so one bad entry does not stop the remaining
						// siblings from loading.
						try
						{
							CRLValue.LoadFromXML(Node as SBXMLCore.TElXMLDOMElement);
							FCRLValues.Add(CRLValue);
						}
						catch (System.Exception)
						{
							object TempObj = CRLValue;
							SBUtils.FreeAndNil(ref TempObj);
							CRLValue = (TElXMLEncapsulatedPKIData) TempObj;
						}
					}
					else
					{
						if (Node.NodeType == (sbyte) SBXMLCore.TXmlNodeType.ELEMENT_NODE && SBStrUtils.LowerCase(Node.LocalName) == "encapsulatedcrlvalue")
						{
							// The encapsulated form is built as the TElXMLEncapsulatedCRLValue
							// subclass, whereas the "CRLValue" form uses the base type with an
							// explicit name.
							TElXMLEncapsulatedPKIData EncapsulatedCRLValue = new TElXMLEncapsulatedCRLValue(FVersion);
							try
							{
								EncapsulatedCRLValue.LoadFromXML(Node as SBXMLCore.TElXMLDOMElement);
								FCRLValues.Add(EncapsulatedCRLValue);
							}
							catch (System.Exception)
							{
								object TempObj = EncapsulatedCRLValue;
								SBUtils.FreeAndNil(ref TempObj);
								EncapsulatedCRLValue = (TElXMLEncapsulatedPKIData) TempObj;
							}
						}
					}
					Node = Node.NextSibling;
				}
			}
			
			// Parsing OCSPValues
			SBXMLCore.TElXMLDOMElement ElementOCSPValues = SBXMLSec.FindChildElementXAdES(Element, "OCSPValues", FNamespaceURI);
			// Mirrors the CRL loop: "OCSPValue" and "EncapsulatedOCSPValue" both feed FOCSPValues,
			// and a failing entry is freed and skipped.
			if (ElementOCSPValues != null)
			{
				SBXMLCore.TElXMLDOMNode Node = ElementOCSPValues.FirstChild;
				while (Node != null)
				{
					if (Node.NodeType == (sbyte) SBXMLCore.TXmlNodeType.ELEMENT_NODE && SBStrUtils.LowerCase(Node.LocalName) == "ocspvalue")
					{
						TElXMLEncapsulatedPKIData OCSPValue = new TElXMLEncapsulatedPKIData(FVersion, "OCSPValue");
						try
						{
							OCSPValue.LoadFromXML(Node as SBXMLCore.TElXMLDOMElement);
							FOCSPValues.Add(OCSPValue);
						}
						catch (System.Exception)
						{
							object TempObj = OCSPValue;
							SBUtils.FreeAndNil(ref TempObj);
							OCSPValue = (TElXMLEncapsulatedPKIData) TempObj;
						}
					}
					else
					{
						if (Node.NodeType == (sbyte) SBXMLCore.TXmlNodeType.ELEMENT_NODE && SBStrUtils.LowerCase(Node.LocalName) == "encapsulatedocspvalue")
						{
							TElXMLEncapsulatedPKIData EncapsulatedOCSPValue = new TElXMLEncapsulatedOCSPValue(FVersion);
							try
							{
								EncapsulatedOCSPValue.LoadFromXML(Node as SBXMLCore.TElXMLDOMElement);
								FOCSPValues.Add(EncapsulatedOCSPValue);
							}
							catch (System.Exception)
							{
								object TempObj = EncapsulatedOCSPValue;
								SBUtils.FreeAndNil(ref TempObj);
								EncapsulatedOCSPValue = (TElXMLEncapsulatedPKIData) TempObj;
							}
						}
					}
					Node = Node.NextSibling;
				}
			}
			
			// Parsing OtherValues
			SBXMLCore.TElXMLDOMElement ElementOtherValues = SBXMLSec.FindChildElementXAdES(Element, "OtherValues", FNamespaceURI);
			// Only "othervalue" children are read here, because there is no encapsulated variant
			// for this group.
			if (ElementOtherValues != null)
			{
				SBXMLCore.TElXMLDOMNode Node = ElementOtherValues.FirstChild;
				while (Node != null)
				{
					if (Node.NodeType == (sbyte) SBXMLCore.TXmlNodeType.ELEMENT_NODE && SBStrUtils.LowerCase(Node.LocalName) == "othervalue")
					{
						TElXMLAnyType OtherValue = new TElXMLAnyType(FVersion, "OtherValue");
						try
						{
							OtherValue.LoadFromXML(Node as SBXMLCore.TElXMLDOMElement);
							FOtherValues.Add(OtherValue);
						}
						catch (System.Exception)
						{
							object TempObj = OtherValue;
							SBUtils.FreeAndNil(ref TempObj);
							OtherValue = (TElXMLAnyType) TempObj;
						}
					}
					Node = Node.NextSibling;
				}
			}
		}
		
		/// <summary>
		/// Throws 725002 when Document is null. The new element is also stored in FXMLElement, and
		/// each of the three groups is emitted only when its list has entries, so an empty object
		/// yields a bare element that carries at most an Id.
		/// </summary>
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			if (Document == null)
				throw new global::SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
			
			SBXMLCore.TElXMLDOMElement Result = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = Result;
			
			if ((FID != null?FID.Length:0) > 0)
				Result[("Id")] = FID;
			
			// Saving CRLValues
			if (FCRLValues.Count > 0)
			{
				SBXMLCore.TElXMLDOMElement ElementCRLValues = Document.CreateElementNS(FNamespaceURI, "CRLValues");
				// With a formatter, Result is pushed before the child loop and popped before the
				// group element is appended to Result. The formatter therefore sees Result as the
				// current parent while children are appended, and every Push must stay paired with
				// its Pop.
				if (Formatter != null)
					Formatter.Push(Result);
				for (int i = 0, _maxValue = FCRLValues.Count - 1; ((i <= _maxValue)); i++)
				{
					// Each stored item is renamed before it is written, so an entry loaded from a
					// "CRLValue" element is saved as "EncapsulatedCRLValue". This changes the
					// item's name permanently, not only for this save.
					FCRLValues[i].FName = "EncapsulatedCRLValue";
					if (Formatter != null)
						Formatter.AppendElement(ElementCRLValues, FCRLValues[i], Document);
					else
					{
						SBXMLCore.TElXMLDOMElement ElementCRLValue = FCRLValues[i].SaveToXML(Document);
						ElementCRLValues.AppendChild(ElementCRLValue);
					}
				}
				if (Formatter != null)
				{
					Formatter.Pop();
					Formatter.AppendElement(Result, ElementCRLValues);
				}
				else
					Result.AppendChild(ElementCRLValues);
			}
			
			// Saving OCSPValues
			if (FOCSPValues.Count > 0)
			{
				SBXMLCore.TElXMLDOMElement ElementOCSPValues = Document.CreateElementNS(FNamespaceURI, "OCSPValues");
				if (Formatter != null)
					Formatter.Push(Result);
				for (int i = 0, _maxValue = FOCSPValues.Count - 1; ((i <= _maxValue)); i++)
				{
					// Same renaming for OCSP entries: any entry loaded as "OCSPValue" is written
					// and kept as "EncapsulatedOCSPValue".
					FOCSPValues[i].FName = "EncapsulatedOCSPValue";
					if (Formatter != null)
						Formatter.AppendElement(ElementOCSPValues, FOCSPValues[i], Document);
					else
					{
						SBXMLCore.TElXMLDOMElement ElementOCSPValue = FOCSPValues[i].SaveToXML(Document);
						ElementOCSPValues.AppendChild(ElementOCSPValue);
					}
				}
				if (Formatter != null)
				{
					Formatter.Pop();
					Formatter.AppendElement(Result, ElementOCSPValues);
				}
				else
					Result.AppendChild(ElementOCSPValues);
			}
			
			// Saving OtherValues
			if (FOtherValues.Count > 0)
			{
				SBXMLCore.TElXMLDOMElement ElementOtherValues = Document.CreateElementNS(FNamespaceURI, "OtherValues");
				if (Formatter != null)
					Formatter.Push(Result);
				for (int i = 0, _maxValue = FOtherValues.Count - 1; ((i <= _maxValue)); i++)
				{
					// Other values are always written under the "OtherValue" name, whatever name
					// the item carried before.
					FOtherValues[i].FName = "OtherValue";
					if (Formatter != null)
						Formatter.AppendElement(ElementOtherValues, FOtherValues[i], Document);
					else
					{
						SBXMLCore.TElXMLDOMElement ElementOtherValue = FOtherValues[i].SaveToXML(Document);
						ElementOtherValues.AppendChild(ElementOtherValue);
					}
				}
				if (Formatter != null)
				{
					Formatter.Pop();
					Formatter.AppendElement(Result, ElementOtherValues);
				}
				else
					Result.AppendChild(ElementOtherValues);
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
		public TElXMLCRLValues CRLValues
		{
			get
			{
				return FCRLValues;
			}
			
		}
		public TElXMLOCSPValues OCSPValues
		{
			get
			{
				return FOCSPValues;
			}
			
		}
		public TElXMLAnyTypeList OtherValues
		{
			get
			{
				return FOtherValues;
			}
			
		}
		/// <summary>
		/// Returns the nested singleton so generic code can create this element type through the
		/// base metaclass.
		/// </summary>
		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}

public class MetaClass:TElXMLAdESElement.MetaClass
{
	internal static readonly MetaClass fInstance = new MetaClass();

	public static new MetaClass Instance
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
			return typeof(TElXMLRevocationValues);
		}

	}

	public object @new(short AVersion)
	{
		return new TElXMLRevocationValues(AVersion);
	}

	public object @new(short AVersion, string AName)
	{
		return new TElXMLRevocationValues(AVersion, AName);
	}

	public override object @new(short AVersion, string AName, bool SupportedV141)
	{
		return new TElXMLRevocationValues(AVersion, AName, SupportedV141);
	}

}
	}
	
	/// <summary>
	/// Validation data carrying Id and URI attributes plus lazily created certificate and
	/// revocation values. Unlike TElXMLRevocationValues, its shorter constructors default
	/// SupportedV141 to true.
	/// </summary>
	internal class TElXMLTimeStampValidationData : TElXMLAdESElement
	{
		protected string FID;
		protected string FURI;
		protected TElXMLCertificateValues FCertificateValues;
		protected TElXMLRevocationValues FRevocationValues;
		
		/// <summary>
		/// Creates the child on first access using the current FVersion, so reading the
		/// CertificateValues property allocates a child. IsEmpty, SaveToXML and Destroy read the
		/// field directly, which avoids that allocation.
		/// </summary>
		protected TElXMLCertificateValues GetCertificateValues()
		{
			if (FCertificateValues == null)
				FCertificateValues = new TElXMLCertificateValues(FVersion);
			return FCertificateValues;
		}
		
		/// <summary>
		/// Lazily builds revocation values with the default name "RevocationValues", matching the
		/// child element that LoadFromXML looks up.
		/// </summary>
		protected TElXMLRevocationValues GetRevocationValues()
		{
			if (FRevocationValues == null)
				FRevocationValues = new TElXMLRevocationValues(FVersion);
			return FRevocationValues;
		}
		
		public TElXMLTimeStampValidationData(short AVersion) : this(AVersion, "TimeStampValidationData", true)
		{
		}
		
		public TElXMLTimeStampValidationData(short AVersion, string AName) : this(AVersion, AName, true)
		{
		}
		
		public TElXMLTimeStampValidationData(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
			FID = SBXMLDefs.EmptyXMLString;
			FURI = SBXMLDefs.EmptyXMLString;
			FCertificateValues = null;
			FRevocationValues = null;
		}
		
		public override void  Destroy()
		{
			object TempObj = FCertificateValues;
			SBUtils.FreeAndNil(ref TempObj);
			FCertificateValues = (TElXMLCertificateValues) TempObj;
			TempObj = FRevocationValues;
			SBUtils.FreeAndNil(ref TempObj);
			FRevocationValues = (TElXMLRevocationValues) TempObj;
			SBUtils.ReleaseString(ref FID);
			SBUtils.ReleaseString(ref FURI);
			base.Destroy();
		}
		
		/// <summary>
		/// Frees both child objects instead of emptying them and leaves the fields null. The next
		/// getter access then builds fresh children.
		/// </summary>
		public override void  Clear()
		{
			base.Clear();
			
			FID = SBXMLDefs.EmptyXMLString;
			FURI = SBXMLDefs.EmptyXMLString;
			
			object TempObj = FCertificateValues;
			SBUtils.FreeAndNil(ref TempObj);
			FCertificateValues = (TElXMLCertificateValues) TempObj;
			TempObj = FRevocationValues;
			SBUtils.FreeAndNil(ref TempObj);
			FRevocationValues = (TElXMLRevocationValues) TempObj;
		}
		
		/// <summary>
		/// Returns empty only when Id and URI are both empty and each child is either absent or
		/// reports itself empty. For example, a URI of "#ts1" with no children gives _IdResult
		/// false, so the element is not empty.
		/// </summary>
		public override bool IsEmpty()
		{
			string TempStr = FID;
			bool _IdResult;
			if ((TempStr != null?TempStr.Length:0) > 0)
				_IdResult = false;
			else
			{
				TempStr = FURI;
				_IdResult = (TempStr != null?TempStr.Length:0) == 0;
			}
			if (_IdResult && (FCertificateValues != null?FCertificateValues.IsEmpty():true) && (FRevocationValues != null?FRevocationValues.IsEmpty():true))
				return true;
			
			return false;
		}
		
		/// <summary>
		/// Children are looked up in the fixed v1.3.2 namespace rather than in FNamespaceURI. Going
		/// through the property getters means a child object is created only when its element is
		/// present.
		/// </summary>
		public override void  LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
			TElXMLTimeStampValidationData _ref_this = this;
			
			Clear();
			
			if (Element == null)
				throw new global::SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
			if (!(Element is SBXMLCore.TElXMLDOMElement) || SBStrUtils.LowerCase(Element.LocalName) != SBStrUtils.LowerCase(FName) || Element.NamespaceURI != FNamespaceURI)
				throw new global::SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
			
			FXMLElement = Element;
			FID = Element["Id"];
			FURI = Element["URI"];
			SBXMLCore.TElXMLDOMElement XMLTimeStampValidationData = SBXMLSec.FindChildElementXAdES(Element, "CertificateValues", "http://uri.etsi.org/01903/v1.3.2#");
			if (XMLTimeStampValidationData != null)
				_ref_this.@CertificateValues.LoadFromXML(XMLTimeStampValidationData);
			XMLTimeStampValidationData = SBXMLSec.FindChildElementXAdES(Element, "RevocationValues", "http://uri.etsi.org/01903/v1.3.2#");
			if (XMLTimeStampValidationData != null)
				_ref_this.@RevocationValues.LoadFromXML(XMLTimeStampValidationData);
		}
		
		/// <summary>
		/// Children that are null or report empty are skipped, so serializing never triggers lazy
		/// creation. Id and URI attributes are written only when they are non-empty.
		/// </summary>
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
			if (Document == null)
				throw new global::SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
			
			SBXMLCore.TElXMLDOMElement Result = Document.CreateElementNS(FNamespaceURI, FName);
			
			if ((FID != null?FID.Length:0) > 0)
				Result[("Id")] = FID;
			if ((FURI != null?FURI.Length:0) > 0)
				Result[("URI")] = FURI;
			SBXMLCore.TElXMLDOMElement _ElementTimeStampValidationData;
			
			if (FCertificateValues != null && !FCertificateValues.IsEmpty())
			{
				if (Formatter != null)
					Formatter.AppendElement(Result, FCertificateValues, Document);
				else
				{
					_ElementTimeStampValidationData = FCertificateValues.SaveToXML(Document);
					Result.AppendChild(_ElementTimeStampValidationData);
				}
			}
			
			if (FRevocationValues != null && !FRevocationValues.IsEmpty())
			{
				if (Formatter != null)
					Formatter.AppendElement(Result, FRevocationValues, Document);
				else
				{
					_ElementTimeStampValidationData = FRevocationValues.SaveToXML(Document);
					Result.AppendChild(_ElementTimeStampValidationData);
				}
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
		public string URI
		{
			get
			{
				return FURI;
			}
			
			set
			{
				FURI = value;
			}
			
		}
		public TElXMLCertificateValues CertificateValues
		{
			get
			{
				TElXMLTimeStampValidationData _ref_this = this;
				return GetCertificateValues();
			}
			
			// The assigned object becomes owned by this element, because Clear and Destroy free
			// whatever the field holds.
			set
			{
				FCertificateValues = value;
			}
			
		}
		public TElXMLRevocationValues RevocationValues
		{
			get
			{
				TElXMLTimeStampValidationData _ref_this = this;
				return GetRevocationValues();
			}
			
			// As with CertificateValues, the assigned revocation values will be freed by this
			// element's Clear or Destroy.
			set
			{
				FRevocationValues = value;
			}
			
		}
		public override TElXMLAdESElement.MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}

public class MetaClass:TElXMLAdESElement.MetaClass
{
	internal static readonly MetaClass fInstance = new MetaClass();

	public static new MetaClass Instance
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
			return typeof(TElXMLTimeStampValidationData);
		}

	}

	public object @new(short AVersion)
	{
		return new TElXMLTimeStampValidationData(AVersion);
	}

	public object @new(short AVersion, string AName)
	{
		return new TElXMLTimeStampValidationData(AVersion, AName);
	}

	public override object @new(short AVersion, string AName, bool SupportedV141)
	{
		return new TElXMLTimeStampValidationData(AVersion, AName, SupportedV141);
	}

}
	}
	
	/// <summary>
	/// An ArrayList-backed collection that owns its TElXMLTimeStampValidationData items: Delete,
	/// Clear and Destroy free the items they remove.
	/// </summary>
	internal class TElXMLTimeStampValidationDataList : global::SBUtils.TSBDisposableBase
	{
		protected ArrayList FTSPValidationDataList;
		
		protected int GetCount()
		{
			return FTSPValidationDataList.Count;
		}
		
		/// <summary>
		/// Valid indexes run from 0 to Count - 1; anything else throws 724995 with the offending
		/// index in the message.
		/// </summary>
		protected TElXMLTimeStampValidationData GetTimeStampValidationData(int Index)
		{
			TElXMLTimeStampValidationDataList _ref_this = this;
			if ((Index >= 0) && (Index < _ref_this.@Count))
				return FTSPValidationDataList[Index] as TElXMLTimeStampValidationData;
			else
				throw new global::SBXMLDefs.EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
		}
		
		public TElXMLTimeStampValidationDataList()
		{
			FTSPValidationDataList = new ArrayList();
		}
		
		/// <summary>
		/// Clear runs first because it walks FTSPValidationDataList to free each item; after that
		/// the list itself is released.
		/// </summary>
		public override void Destroy()
		{
			TElXMLTimeStampValidationDataList _ref_this = this;
			
			_ref_this.Clear();
			object TempObj = FTSPValidationDataList;
			SBUtils.FreeAndNil(ref TempObj);
			FTSPValidationDataList = (ArrayList) TempObj;
			base.Destroy();
		}
		
		/// <summary>
		/// A null argument is ignored and returns -1; otherwise the method returns the new item's
		/// index from ArrayList.Add.
		/// </summary>
		public int Add(TElXMLTimeStampValidationData ATSPValidationData)
		{
			if (ATSPValidationData != null)
				return FTSPValidationDataList.Add(ATSPValidationData);
			else
				return -1;
		}
		
		/// <summary>
		/// There is no range check here, so ArrayList.Insert itself throws
		/// ArgumentOutOfRangeException when Index is outside 0 to Count.
		/// </summary>
		public void  Insert(int Index, TElXMLTimeStampValidationData ATSPValidationData)
		{
			FTSPValidationDataList.Insert(Index, ATSPValidationData);
		}
		
		/// <summary>
		/// The item is freed before its slot is removed, so the list never keeps a reference to a
		/// freed object.
		/// </summary>
		public void  Delete(int Index)
		{
			TElXMLTimeStampValidationDataList _ref_this = this;
			if ((Index >= 0) && (Index < _ref_this.@Count))
			{
				(FTSPValidationDataList[Index] as TElXMLTimeStampValidationData).Free();
				FTSPValidationDataList.RemoveAt(Index);
			}
			else
				throw new global::SBXMLDefs.EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
		}
		
		/// <summary>
		/// Each slot is freed and set to null before ArrayList.Clear, which empties the list; for
		/// an empty list the loop bound is -1 and no iteration runs.
		/// </summary>
		public void  Clear()
		{
			for (int i = 0, _maxValue = FTSPValidationDataList.Count - 1; ((i <= _maxValue)); i++)
			{
				(FTSPValidationDataList[i] as TElXMLTimeStampValidationData).Free();
				FTSPValidationDataList[i] = (TElXMLTimeStampValidationData) null;
			}
			FTSPValidationDataList.Clear();
		}
		
		public int Count
		{
			get
			{
				TElXMLTimeStampValidationDataList _ref_this = this;
				return GetCount();
			}
		}
		/// <summary>
		/// IndexerName makes the indexer appear as a property called "TimeStampValidationData"
		/// instead of "Item" to languages that use named indexed properties.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("TimeStampValidationData")]
		public TElXMLTimeStampValidationData this[int Index]
		{
			get
			{
				TElXMLTimeStampValidationDataList _ref_this = this;
				return GetTimeStampValidationData(Index);
			}
		}
	}
}
