/*
 * Models XAdES qualifying properties as objects that read from and write to a DOM tree. A
 * qualifying-properties root holds optional signed and unsigned groups, each with its own child
 * groups; a reference element carries a URI and a transform chain; and a list owns such
 * references. Each element class runs the same cycle: LoadFromXML clears the object, checks the
 * element's local name and namespace, reads attributes and hands matching children to lazily
 * created child objects. SaveToXML builds a new element and appends only non-empty children,
 * either directly or through an optional formatter. Parents free whatever their child fields hold
 * in Clear and Destroy, and each class exposes a singleton MetaClass that reports its type and
 * builds instances.
 */
using System;
using SBXMLTransform;

namespace SBXMLAdES
{

/// <summary>
/// Holds the signed part of the qualifying properties: an optional Id and two child groups, each
/// null until first read through its property or created during loading.
/// </summary>
internal class TElXMLSignedProperties : TElXMLAdESElement
{
	/// <summary>
	/// Id attribute value; an empty string means SaveToXML writes no Id attribute.
	/// </summary>
	protected string FID;
    protected TElXMLSignedSignatureProperties FSignedSignatureProperties;
    protected TElXMLSignedDataObjectProperties FSignedDataObjectProperties;


    /// <summary>
    /// Lazy getter behind the SignedDataObjectProperties property: it creates the child with this
    /// element's version on the first call and returns the same instance afterwards, so reading the
    /// property never yields null. SaveToXML reads the field directly and therefore never triggers
    /// creation.
    /// </summary>
    protected TElXMLSignedDataObjectProperties GetSignedDataObjectProperties()
    {
    	if (FSignedDataObjectProperties == null)
    	    FSignedDataObjectProperties = new TElXMLSignedDataObjectProperties(FVersion);
    	
    	return FSignedDataObjectProperties;
    }
    
    /// <summary>
    /// Same lazy creation as GetSignedDataObjectProperties, applied to the signature-properties
    /// group.
    /// </summary>
    protected TElXMLSignedSignatureProperties GetSignedSignatureProperties()
    {
    	if (FSignedSignatureProperties == null)
    	    FSignedSignatureProperties = new TElXMLSignedSignatureProperties(FVersion);
    	
    	return FSignedSignatureProperties;
    }
    /// <summary>
    /// Defaults the element name to SignedProperties and the v1.4.1 flag to false; both shorter
    /// constructors funnel into the three-argument one.
    /// </summary>
    public TElXMLSignedProperties(short AVersion) : this(AVersion, "SignedProperties", false)
    {
    }
    public TElXMLSignedProperties(short AVersion, string AName) : this(AVersion, AName, false)
    {
    }
    /// <summary>
    /// Children start null, so an untouched object reports IsEmpty as true and saves no child
    /// elements.
    /// </summary>
    public TElXMLSignedProperties(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
    {
		FID = SBXMLDefs.__Global.EmptyXMLString;
        FSignedSignatureProperties = null;
        FSignedDataObjectProperties = null;
    }

    /// <summary>
    /// Frees both child groups and releases the Id before the base class tears down. FreeAndNil
    /// goes through an object temporary because a ref argument must match the parameter type
    /// exactly, and the result is cast back so the field ends null.
    /// </summary>
    public override void  Destroy()
    {
    	{
    		object tempRef_FSignedSignatureProperties = FSignedSignatureProperties;
    		SBUtils.__Global.FreeAndNil(ref tempRef_FSignedSignatureProperties);
    		FSignedSignatureProperties = (TElXMLSignedSignatureProperties) tempRef_FSignedSignatureProperties;
    	}
    	{
    		object tempRef_FSignedDataObjectProperties = FSignedDataObjectProperties;
    		SBUtils.__Global.FreeAndNil(ref tempRef_FSignedDataObjectProperties);
    		FSignedDataObjectProperties = (TElXMLSignedDataObjectProperties) tempRef_FSignedDataObjectProperties;
    	}
    	{
    		string tempRef_FID = FID;
    		SBUtils.__Global.ReleaseString(ref tempRef_FID);
    		FID = tempRef_FID;
    	}
    	base.Destroy();
    }

    /// <summary>
    /// Returns the object to its freshly constructed state: base state first, then the Id back to
    /// empty and both child groups freed and nulled, so the next property read creates new ones.
    /// </summary>
    public override void  Clear()
    {
    	base.Clear();
    	
    	FID = SBXMLDefs.__Global.EmptyXMLString;
    	
    	{
    		object tempRef_FSignedSignatureProperties = FSignedSignatureProperties;
    		SBUtils.__Global.FreeAndNil(ref tempRef_FSignedSignatureProperties);
    		FSignedSignatureProperties = (TElXMLSignedSignatureProperties) tempRef_FSignedSignatureProperties;
    	}
    	{
    		object tempRef_FSignedDataObjectProperties = FSignedDataObjectProperties;
    		SBUtils.__Global.FreeAndNil(ref tempRef_FSignedDataObjectProperties);
    		FSignedDataObjectProperties = (TElXMLSignedDataObjectProperties) tempRef_FSignedDataObjectProperties;
    	}
    }

    /// <summary>
    /// True only when no Id is set and each child group is either absent or itself empty; a group
    /// created by a property read but never filled still counts as empty.
    /// </summary>
    public override bool IsEmpty()
    {
    	return (FID == null || FID.Length == 0) && ((FSignedSignatureProperties == null) || FSignedSignatureProperties.IsEmpty()) && ((FSignedDataObjectProperties == null) || FSignedDataObjectProperties.IsEmpty());
    }

    /// <summary>
    /// Clearing comes before any check, so a rejected element leaves this object already reset
    /// rather than holding its old data.
    /// </summary>
    public override void  LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
    {
    	TElXMLSignedProperties _this = this;
    	Clear();
    	
    	if (Element == null)
    	    throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
    	
    	// Throws error 725009 when the name or namespace does not match. The local-name comparison
    	// lowers both sides, so SIGNEDPROPERTIES matches SignedProperties, while the namespace
    	// must match exactly.
    	if ((Element is SBXMLCore.TElXMLDOMElement) && (SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName)) || (Element.NamespaceURI != FNamespaceURI))
    	    throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
    	// Remembers the loaded element in FXMLElement, the same field that SaveToXML sets to the
    	// element it creates.
    	FXMLElement = Element;
    	
    	FID = Element["Id"];
    	
    	// Each child is looked up by local name in this element's namespace. Reading the property
    	// creates the child object first, so a present child always ends up in a new instance,
    	// while an absent one leaves the field null.
    	SBXMLCore.TElXMLDOMElement ChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "SignedSignatureProperties", FNamespaceURI);
    	if (ChildElement != null)
    	    _this.SignedSignatureProperties.LoadFromXML(ChildElement);
    	
    	ChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "SignedDataObjectProperties", FNamespaceURI);
    	if (ChildElement != null)
    	    _this.SignedDataObjectProperties.LoadFromXML(ChildElement);
    }

    /// <summary>
    /// Builds a fresh element on every call and records it in FXMLElement. Children are emitted
    /// only if they exist and are non-empty, always with signature properties before data object
    /// properties.
    /// </summary>
    public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
    {
    	SBXMLCore.TElXMLDOMElement Result = null;
    	if (Document == null)
    	    throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
    	
    	Result = Document.CreateElementNS(FNamespaceURI, FName);
    	FXMLElement = Result;
    	
    	// The Id is written only when non-empty, so an empty Id leaves no attribute at all.
    	if ((FID != null) && (FID.Length > 0))
    	    Result["Id"] = FID;
    	
    	// Save signed signature properties
    	if ((FSignedSignatureProperties != null) && !FSignedSignatureProperties.IsEmpty())
    	if (Formatter != null)
    	    Formatter.AppendElement(Result, FSignedSignatureProperties, Document);
    	else
    	{
    		// Without a formatter, the child serializes itself and is appended directly. The else
    		// pairs with the formatter test, not with the emptiness test, so a missing or empty
    		// group produces nothing on either path.
    		SBXMLCore.TElXMLDOMElement Child = FSignedSignatureProperties.SaveToXML(Document);
    		Result.AppendChild(Child);
    	}
    	
    	
    	// Save data object properties
    	if ((FSignedDataObjectProperties != null) && !FSignedDataObjectProperties.IsEmpty())
    	if (Formatter != null)
    	    Formatter.AppendElement(Result, FSignedDataObjectProperties, Document);
    	else
    	{
    		SBXMLCore.TElXMLDOMElement Child = FSignedDataObjectProperties.SaveToXML(Document);
    		Result.AppendChild(Child);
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

    /// <summary>
    /// Reading never returns null because the getter creates the group on demand. Assigning stores
    /// the reference as given, and whatever object the field then holds is freed by this instance's
    /// Clear or Destroy.
    /// </summary>
    public TElXMLSignedSignatureProperties SignedSignatureProperties
    {
    	get
    	{
    	    return GetSignedSignatureProperties();
    	}
    	set
    	{
    	    FSignedSignatureProperties = value;
    	}
    }

    public TElXMLSignedDataObjectProperties SignedDataObjectProperties
    {
    	get
    	{
    	    return GetSignedDataObjectProperties();
    	}
    	set
    	{
    	    FSignedDataObjectProperties = value;
    	}
    }
    
    /// <summary>
    /// Returns the shared singleton, so callers can query the runtime type or build further
    /// instances without naming this class.
    /// </summary>
    public override TElXMLAdESElement.MetaClass GetMetaClass()
	{
		return MetaClass.fInstance;
	}
    public class MetaClass: TElXMLAdESElement.MetaClass
    {
    	internal static readonly MetaClass fInstance;
    	
    	public MetaClass()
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
    		    return typeof(TElXMLSignedProperties);
    		}
    		
    	}

    	/// <summary>
    	/// The static constructor fills fInstance once before first use, so Instance and
    	/// GetMetaClass return the same object every time.
    	/// </summary>
    	static MetaClass()
    	{
    		fInstance = new MetaClass();
    	}
    	
    	public object @new(short AVersion)
    	{
    		return new TElXMLSignedProperties(AVersion);
    	}
    	
    	public object @new(short AVersion, string AName)
    	{
    		return new TElXMLSignedProperties(AVersion, AName);
    	}
    	
    	public override object @new(short AVersion, string AName, bool SupportedV141)
    	{
    		return new TElXMLSignedProperties(AVersion, AName, SupportedV141);
    	}
    }
	
}

/// <summary>
/// Holds the unsigned part: an optional Id, a lazily created signature-properties group and a list
/// of unsigned data object properties that exists from construction onwards.
/// </summary>
internal class TElXMLUnsignedProperties : TElXMLAdESElement
{
	protected string FID;
    protected TElXMLUnsignedSignatureProperties FUnsignedSignatureProperties;
    /// <summary>
    /// Allocated in the constructor and never replaced, because there is no setter; Clear only
    /// empties it and Destroy frees it.
    /// </summary>
    protected TElXMLAnyTypeList FUnsignedDataObjectProperties;

	/// <summary>
	/// Creates the group with this element's version on first request; LoadFromXML relies on this
	/// through the UnsignedSignatureProperties property.
	/// </summary>
	protected TElXMLUnsignedSignatureProperties GetUnsignedSignatureProperties()
    {
    	if (FUnsignedSignatureProperties == null)
    	    FUnsignedSignatureProperties = new TElXMLUnsignedSignatureProperties(FVersion);
    	
    	return FUnsignedSignatureProperties;
    }
    public TElXMLUnsignedProperties(short AVersion) : this(AVersion, "UnsignedProperties", false)
    {
    }
    public TElXMLUnsignedProperties(short AVersion, string AName) : this(AVersion, AName, false)
    {
    }
    /// <summary>
    /// Unlike the signature group, the data-object list is allocated up front, which lets IsEmpty
    /// and SaveToXML read its Count without a null test.
    /// </summary>
    public TElXMLUnsignedProperties(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
    {
    	FID = SBXMLDefs.__Global.EmptyXMLString;
    	
    	FUnsignedDataObjectProperties = new TElXMLAnyTypeList();
    	
    	FUnsignedSignatureProperties = null;
   	}

    /// <summary>
    /// Frees the signature group and the list object itself, releases the Id, then defers to the
    /// base class.
    /// </summary>
    public override void  Destroy()
    {
    	{
    		object tempRef_FUnsignedSignatureProperties = FUnsignedSignatureProperties;
    		SBUtils.__Global.FreeAndNil(ref tempRef_FUnsignedSignatureProperties);
    		FUnsignedSignatureProperties = (TElXMLUnsignedSignatureProperties) tempRef_FUnsignedSignatureProperties;
    	}
    	{
    		object tempRef_FUnsignedDataObjectProperties = FUnsignedDataObjectProperties;
    		SBUtils.__Global.FreeAndNil(ref tempRef_FUnsignedDataObjectProperties);
    		FUnsignedDataObjectProperties = (TElXMLAnyTypeList) tempRef_FUnsignedDataObjectProperties;
    	}
    	{
    		string tempRef_FID = FID;
    		SBUtils.__Global.ReleaseString(ref tempRef_FID);
    		FID = tempRef_FID;
    	}
    	base.Destroy();
    }

    /// <summary>
    /// The signature group is freed and nulled, but the list object is kept and only emptied, so a
    /// reference obtained from UnsignedDataObjectProperties still points at the live list after
    /// Clear.
    /// </summary>
    public override void  Clear()
    {
    	base.Clear();
    	
    	FID = SBXMLDefs.__Global.EmptyXMLString;
    	
    	{
    		object tempRef_FUnsignedSignatureProperties = FUnsignedSignatureProperties;
    		SBUtils.__Global.FreeAndNil(ref tempRef_FUnsignedSignatureProperties);
    		FUnsignedSignatureProperties = (TElXMLUnsignedSignatureProperties) tempRef_FUnsignedSignatureProperties;
    	}
		
		FUnsignedDataObjectProperties.Clear();
    }

    /// <summary>
    /// Empty when there is no Id, the signature group is absent or empty, and the list holds zero
    /// items.
    /// </summary>
    public override bool IsEmpty()
    {
    	return (FID == null || FID.Length == 0) && ((FUnsignedSignatureProperties == null) || FUnsignedSignatureProperties.IsEmpty()) && (FUnsignedDataObjectProperties.Count == 0);
    }

    /// <summary>
    /// Follows the same clear, validate, read order as the signed counterpart. The data-object
    /// wrapper has no class of its own, so its children are walked here one by one.
    /// </summary>
    public override void  LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
    {
    	TElXMLUnsignedProperties _this = this;
    	Clear();
    	
    	if (Element == null)
    	    throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
    	
    	if ((Element is SBXMLCore.TElXMLDOMElement) && (SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName)) || (Element.NamespaceURI != FNamespaceURI))
    	    throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
    	FXMLElement = Element;
    	
    	FID = Element["Id"];
    	
    	SBXMLCore.TElXMLDOMElement ChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "UnsignedSignatureProperties", FNamespaceURI);
    	if (ChildElement != null)
    	    _this.UnsignedSignatureProperties.LoadFromXML(ChildElement);
    	
    	ChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "UnsignedDataObjectProperties", FNamespaceURI);
    	if (ChildElement != null)
    	{
    	    // Walks direct children only. Nodes of type 1 (element nodes in DOM numbering) whose
    	    // lower-cased local name is unsigneddataobjectproperty are loaded; text, comments and
    	    // other elements are skipped, and the child's namespace is not compared.
    	    SBXMLCore.TElXMLDOMNode Node = ChildElement.FirstChild;
    	    
    	    while (Node != null)
    	    {
    	        if ((Node.NodeType == 1) && (SBStrUtils.__Global.LowerCase(Node.LocalName) == "unsigneddataobjectproperty"))
    	        {
    	        	TElXMLUnsignedDataObjectProperty UnsignedDataObjectProperty = new TElXMLUnsignedDataObjectProperty(FVersion);
    	        	// If loading one property throws, that instance is freed and the exception
    	        	// rethrown. Items added for earlier siblings stay in the list, so a failure
    	        	// mid-way leaves a partial list.
    	        	try
    	        	{
    	        		UnsignedDataObjectProperty.LoadFromXML(Node as SBXMLCore.TElXMLDOMElement);
    	        		FUnsignedDataObjectProperties.Add(UnsignedDataObjectProperty);
    	        	}
    	        	catch (System.Exception )
    	        	{
    	        		object tempRef_UnsignedDataObjectProperty = UnsignedDataObjectProperty;
    	        		SBUtils.__Global.FreeAndNil(ref tempRef_UnsignedDataObjectProperty);
    	        		UnsignedDataObjectProperty = (TElXMLUnsignedDataObjectProperty) tempRef_UnsignedDataObjectProperty;
    	                throw;
                    }
                }
    	        
    	        // Advances for every node, matched or not, so the loop ends after the last
    	        // sibling.
    	        Node = Node.NextSibling;
    	    }   
    	}
    }

    /// <summary>
    /// Writes the Id, then the signature group, then a wrapper holding every unsigned data object
    /// property, each only when its own condition below holds.
    /// </summary>
    public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
    {
    	SBXMLCore.TElXMLDOMElement Result = null;
    	if (Document == null)
    	    throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
    	
    	Result = Document.CreateElementNS(FNamespaceURI, FName);
    	FXMLElement = Result;
    	
    	if ((FID != null) && (FID.Length > 0))
    	    Result["Id"] = FID;
    	
    	
    	// The signature group is written when it exists and is either non-empty or has an
    	// XAdESForm other than 1, 2 or 3. With one of those three form values, an empty group is
    	// left out. For example, an empty group with XAdESForm 2 is skipped, while the same empty
    	// group with a form outside those three is written.
    	if ((FUnsignedSignatureProperties != null) && (((FUnsignedSignatureProperties.XAdESForm != 1) && (FUnsignedSignatureProperties.XAdESForm != 2) && (FUnsignedSignatureProperties.XAdESForm != 3)) || !FUnsignedSignatureProperties.IsEmpty()))
    	if (Formatter != null)
    	    Formatter.AppendElement(Result, FUnsignedSignatureProperties, Document);
    	else
    	{
    		// The else belongs to the formatter test, so this direct path runs only when the group
    		// passed the check above.
    		SBXMLCore.TElXMLDOMElement Child = FUnsignedSignatureProperties.SaveToXML(Document);
    		Result.AppendChild(Child);
    	}
    	
    	
    	// The wrapper element is created only when the list has items, so an empty list produces
    	// no UnsignedDataObjectProperties element.
    	if (FUnsignedDataObjectProperties.Count > 0)
    	{
    		SBXMLCore.TElXMLDOMElement UnsignedDataObjectProperties = Document.CreateElementNS(FNamespaceURI, "UnsignedDataObjectProperties");
    		
    		// With a formatter, Result is pushed before the items are appended to the
    		// still-detached wrapper and popped before the wrapper itself is appended to Result,
    		// keeping push and pop paired around the item loop.
    		if (Formatter != null)
    		    Formatter.Push(Result);
    		
    		for (int I = 0; I <= FUnsignedDataObjectProperties.Count - 1; I++)
    		{
    			// Every item is renamed to UnsignedDataObjectProperty before saving, so the output
    			// element name is the same whatever name the item carried.
    			FUnsignedDataObjectProperties[I].FName = "UnsignedDataObjectProperty";
    			if (Formatter != null)
    			    Formatter.AppendElement(UnsignedDataObjectProperties, FUnsignedDataObjectProperties[I], Document);
    			else
    			{
    				SBXMLCore.TElXMLDOMElement Child = FUnsignedDataObjectProperties[I].SaveToXML(Document);
    				UnsignedDataObjectProperties.AppendChild(Child);
    			}
    		}
    		
    		
    		if (Formatter != null)
    		{
    		    Formatter.Pop();
    		    Formatter.AppendElement(Result, UnsignedDataObjectProperties);
    		}
    		else
    		    Result.AppendChild(UnsignedDataObjectProperties);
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

    public TElXMLUnsignedSignatureProperties UnsignedSignatureProperties
    {
    	get
    	{
    	    return GetUnsignedSignatureProperties();
    	}
    	set
    	{
    	    FUnsignedSignatureProperties = value;
    	}
    }

    /// <summary>
    /// Read-only; the list instance is fixed for the object's life, so callers add or remove items
    /// on it directly.
    /// </summary>
    public TElXMLAnyTypeList UnsignedDataObjectProperties
    {
    	get
    	{
    	    return FUnsignedDataObjectProperties;
    	}
    }
    
    public override TElXMLAdESElement.MetaClass GetMetaClass()
	{
		return MetaClass.fInstance;
	}
    /// <summary>
    /// Same singleton factory arrangement as the signed counterpart, bound to this class.
    /// </summary>
    public class MetaClass: TElXMLAdESElement.MetaClass
    {
    	internal static readonly MetaClass fInstance;
    	
    	public MetaClass()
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
    		    return typeof(TElXMLUnsignedProperties);
    		}
    		
    	}

    	static MetaClass()
    	{
    		fInstance = new MetaClass();
    	}
    	
    	public object @new(short AVersion)
    	{
    		return new TElXMLUnsignedProperties(AVersion);
    	}
    	
    	public object @new(short AVersion, string AName)
    	{
    		return new TElXMLUnsignedProperties(AVersion, AName);
    	}
    	
    	public override object @new(short AVersion, string AName, bool SupportedV141)
    	{
    		return new TElXMLUnsignedProperties(AVersion, AName, SupportedV141);
    	}
    }
	
}

/// <summary>
/// Root of the qualifying-properties tree: it carries Id and Target attributes, the signed and
/// unsigned groups, and the namespace prefixes declared on save.
/// </summary>
internal class TElXMLQualifyingProperties : TElXMLAdESElement
{
	protected string FID;
    protected string FTarget;
	protected TElXMLSignedProperties FSignedProperties;
    protected TElXMLUnsignedProperties FUnsignedProperties;

    /// <summary>
    /// Prefix bound to this element's namespace when saving; it defaults to xades.
    /// </summary>
    protected string FXAdESPrefix;
    /// <summary>
    /// Prefix bound to the v1.4.1 namespace, declared only when FVersion is 4; it defaults to
    /// xadesv141.
    /// </summary>
    protected string FXAdESv141Prefix;

    /// <summary>
    /// Creates the signed group with this element's version on first access; until then it is
    /// absent, so an untouched root saves no SignedProperties child.
    /// </summary>
    protected TElXMLSignedProperties GetSignedProperties()
    {
    	if (FSignedProperties == null)
    	    FSignedProperties = new TElXMLSignedProperties(FVersion);
    	
    	return FSignedProperties;
    }
    
    /// <summary>
    /// Same lazy creation, applied to the unsigned group.
    /// </summary>
    protected TElXMLUnsignedProperties GetUnsignedProperties()
    {
    	if (FUnsignedProperties == null)
    	    FUnsignedProperties = new TElXMLUnsignedProperties(FVersion);
    	
    	return FUnsignedProperties;
    }
    public TElXMLQualifyingProperties(short AVersion) : this(AVersion, "QualifyingProperties", false)
    {
    }
    public TElXMLQualifyingProperties(short AVersion, string AName) : this(AVersion, AName, false)
    {
    }
    /// <summary>
    /// The default prefixes are set only here. Clear leaves them untouched, so a prefix set by the
    /// caller survives a reload.
    /// </summary>
    public TElXMLQualifyingProperties(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
    {
    	FXAdESPrefix = "xades";
    	FXAdESv141Prefix = "xadesv141";
    	FID = SBXMLDefs.__Global.EmptyXMLString;
    	FTarget = SBXMLDefs.__Global.EmptyXMLString;
    	FSignedProperties = null;
    	FUnsignedProperties = null;
    }

    /// <summary>
    /// Besides the children and Id, this also releases Target and both prefix strings before the
    /// base teardown.
    /// </summary>
    public override void  Destroy()
    {
    	{
    		object tempRef_FSignedProperties = FSignedProperties;
    		SBUtils.__Global.FreeAndNil(ref tempRef_FSignedProperties);
    		FSignedProperties = (TElXMLSignedProperties) tempRef_FSignedProperties;
    	}
    	{
    		object tempRef_FUnsignedProperties = FUnsignedProperties;
    		SBUtils.__Global.FreeAndNil(ref tempRef_FUnsignedProperties);
    		FUnsignedProperties = (TElXMLUnsignedProperties) tempRef_FUnsignedProperties;
    	}
    	{
    		string tempRef_FID = FID;
    		SBUtils.__Global.ReleaseString(ref tempRef_FID);
    		FID = tempRef_FID;
    	}
    	{
    		string tempRef_FTarget = FTarget;
    		SBUtils.__Global.ReleaseString(ref tempRef_FTarget);
    		FTarget = tempRef_FTarget;
    	}
    	{
    		string tempRef_FXAdESPrefix = FXAdESPrefix;
    		SBUtils.__Global.ReleaseString(ref tempRef_FXAdESPrefix);
    		FXAdESPrefix = tempRef_FXAdESPrefix;
    	}
    	{
    		string tempRef_FXAdESv141Prefix = FXAdESv141Prefix;
    		SBUtils.__Global.ReleaseString(ref tempRef_FXAdESv141Prefix);
    		FXAdESv141Prefix = tempRef_FXAdESv141Prefix;
    	}
    	base.Destroy();
    }

    public override void  Clear()
    {
   		base.Clear();
    	
    	FID = SBXMLDefs.__Global.EmptyXMLString;
    	// Target is reset together with the Id, since IsEmpty treats a set Target as content.
    	FTarget = SBXMLDefs.__Global.EmptyXMLString;
    	{
    		object tempRef_FSignedProperties = FSignedProperties;
    		SBUtils.__Global.FreeAndNil(ref tempRef_FSignedProperties);
    		FSignedProperties = (TElXMLSignedProperties) tempRef_FSignedProperties;
    	}
    	{
    		object tempRef_FUnsignedProperties = FUnsignedProperties;
    		SBUtils.__Global.FreeAndNil(ref tempRef_FUnsignedProperties);
    		FUnsignedProperties = (TElXMLUnsignedProperties) tempRef_FUnsignedProperties;
    	}
    }
    
    /// <summary>
    /// Empty only when Id and Target are both blank and each group is absent or empty.
    /// </summary>
    public override bool IsEmpty()
    {
    	return (FID == null || FID.Length == 0) && (FTarget == null || FTarget.Length == 0) && ((FSignedProperties == null) || FSignedProperties.IsEmpty()) && ((FUnsignedProperties == null) || FUnsignedProperties.IsEmpty());
    }

    /// <summary>
    /// Loads Id and Target, then hands SignedProperties and UnsignedProperties children to groups
    /// created through the lazy properties. Prefixes are not read from the document, so they keep
    /// their current values.
    /// </summary>
    public override void  LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
    {
    	TElXMLQualifyingProperties _this = this;
    	Clear();
    	
   		if (Element == null)
    	    throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
    	
    	if ((Element is SBXMLCore.TElXMLDOMElement) && (SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName)) || (Element.NamespaceURI != FNamespaceURI))
    	    throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
    	FXMLElement = Element;
    	
    	FID = Element["Id"];
    	FTarget = Element["Target"];
    	
    	SBXMLCore.TElXMLDOMElement ChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "SignedProperties", FNamespaceURI);
    	if (ChildElement != null)
    	    _this.SignedProperties.LoadFromXML(ChildElement);
    	
    	ChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "UnsignedProperties", FNamespaceURI);
    	if (ChildElement != null)
    	    _this.UnsignedProperties.LoadFromXML(ChildElement);
    }

    /// <summary>
    /// Prefix declarations go on the new element before any child is appended; when FVersion is 4,
    /// a second declaration binds the v1.4.1 prefix.
    /// </summary>
    public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
    {
    	SBXMLCore.TElXMLDOMElement Result = null;
    	if (Document == null)
    	    throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
    	
    	Result = Document.CreateElementNS(FNamespaceURI, FName);
    	FXMLElement = Result;
    	
    	SBXMLUtils.__Global.AddPrefixes(Result, FXAdESPrefix, FNamespaceURI);
    	if (FVersion == 4)
    	    SBXMLUtils.__Global.AddPrefixes(Result, FXAdESv141Prefix, "http://uri.etsi.org/01903/v1.4.1#");
    	
    	// Target is written even when empty, unlike the Id, which is written only when non-empty.
    	Result["Target"] = FTarget;

    	if ((FID != null) && (FID.Length > 0))
    	    Result["Id"] = FID;
    	
    	
    	// The signed group precedes the unsigned group in the output, and each is skipped when
    	// absent or empty.
    	if ((FSignedProperties != null) && !FSignedProperties.IsEmpty())
    	if (Formatter != null)
    	    Formatter.AppendElement(Result, FSignedProperties, Document);
    	else
    	{
    		 SBXMLCore.TElXMLDOMElement Child = FSignedProperties.SaveToXML(Document);
    		 Result.AppendChild(Child);
    	}
    	
    	
    	if ((FUnsignedProperties != null) && !FUnsignedProperties.IsEmpty())
    	if (Formatter != null)
    	    Formatter.AppendElement(Result, FUnsignedProperties, Document);
    	else
    	{
    		SBXMLCore.TElXMLDOMElement Child = FUnsignedProperties.SaveToXML(Document);
    		Result.AppendChild(Child);
    	}
    	
    	
    	return Result;
    }

    /// <summary>
    /// A changed prefix affects only later SaveToXML calls; LoadFromXML neither reads nor checks
    /// it.
    /// </summary>
    public string XAdESPrefix
    {
    	get
    	{
    	    return FXAdESPrefix;
    	}
    	set
    	{
    	    FXAdESPrefix = value;
    	}
    }

    public string XAdESv141Prefix
    {
    	get
    	{
    	    return FXAdESv141Prefix;
    	}
    	set
    	{
    	    FXAdESv141Prefix = value;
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

    public string Target
    {
    	get
    	{
    	    return FTarget;
    	}
    	set
    	{
    	    FTarget = value;
    	}
    }

    /// <summary>
    /// Reading creates the group on demand; an assigned group is stored as given and later freed by
    /// this object's Clear or Destroy.
    /// </summary>
    public TElXMLSignedProperties SignedProperties
    {
    	get
    	{
    	    return GetSignedProperties();
    	}
    	set
    	{
    	    FSignedProperties = value;
    	}
    }

    public TElXMLUnsignedProperties UnsignedProperties
    {
    	get
    	{
    	    return GetUnsignedProperties();
    	}
    	set
    	{
    	    FUnsignedProperties = value;
    	}
    }
    
    public override TElXMLAdESElement.MetaClass GetMetaClass()
	{
		return MetaClass.fInstance;
	}
    public class MetaClass: TElXMLAdESElement.MetaClass
    {
    	internal static readonly MetaClass fInstance;
    	
    	public MetaClass()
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
    		    return typeof(TElXMLQualifyingProperties);
    		}
    		
    	}

    	static MetaClass()
    	{
    		fInstance = new MetaClass();
    	}
    	
    	public object @new(short AVersion)
    	{
    		return new TElXMLQualifyingProperties(AVersion);
    	}
    	
    	public object @new(short AVersion, string AName)
    	{
    		return new TElXMLQualifyingProperties(AVersion, AName);
    	}
    	
    	public override object @new(short AVersion, string AName, bool SupportedV141)
    	{
    		return new TElXMLQualifyingProperties(AVersion, AName, SupportedV141);
    	}
    }
	
}

/// <summary>
/// Reference element with Id and URI attributes and a transform chain. It can also hold a DOM
/// element in QualifyingProperties, which it neither loads, saves nor frees.
/// </summary>
internal class TElXMLQualifyingPropertiesReference : TElXMLAdESElement
{
	protected string FID;
    protected string FURI;
    protected TElXMLTransformChain FTransformChain;
    /// <summary>
    /// Plain reference: Destroy and Clear only null it, and IsEmpty does not look at it.
    /// </summary>
    protected SBXMLCore.TElXMLDOMElement FQualifyingProperties;
    public TElXMLQualifyingPropertiesReference(short AVersion) : this(AVersion, "QualifyingPropertiesReference", false)
    {
    }
    public TElXMLQualifyingPropertiesReference(short AVersion, string AName) : this(AVersion, AName, false)
    {
    }
    public TElXMLQualifyingPropertiesReference(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
    {
    	// The transform chain is built with this element's namespace and lives as long as the
    	// object; Clear only empties it.
    	FTransformChain = new TElXMLTransformChain(FNamespaceURI);
    	FID = SBXMLDefs.__Global.EmptyXMLString;
    	FURI = SBXMLDefs.__Global.EmptyXMLString;
    	FQualifyingProperties = null;
    }

    public override void  Destroy()
    {
    	{
    		object tempRef_FTransformChain = FTransformChain;
    		SBUtils.__Global.FreeAndNil(ref tempRef_FTransformChain);
    		FTransformChain = (TElXMLTransformChain) tempRef_FTransformChain;
    	}
    	{
    		string tempRef_FID = FID;
    		SBUtils.__Global.ReleaseString(ref tempRef_FID);
    		FID = tempRef_FID;
    	}
    	{
    		string tempRef_FURI = FURI;
    		SBUtils.__Global.ReleaseString(ref tempRef_FURI);
    		FURI = tempRef_FURI;
    	}
    	FQualifyingProperties = null;
    	base.Destroy();
    }

    public override void  Clear()
    {
    	base.Clear();
    	
    	FID = SBXMLDefs.__Global.EmptyXMLString;
    	
    	FURI = SBXMLDefs.__Global.EmptyXMLString;
    	
    	FTransformChain.Clear();
    	
    	FQualifyingProperties = null;
    }

    /// <summary>
    /// Empty when Id and URI are blank and the transform chain has no entries.
    /// </summary>
    public override bool IsEmpty()
    {
    	return (FID == null || FID.Length == 0) && (FURI == null || FURI.Length == 0) && FTransformChain.Count == 0;
    }

    /// <summary>
    /// Reads Id and URI, then loads the chain from a Transforms child in the same namespace;
    /// without that child, the chain stays empty after Clear.
    /// </summary>
    public override void  LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
    {
    	Clear();
    	
    	if (Element == null)
    	    throw new SBXMLDefs.EElXMLAdESError(725003, "No XML element available.");
    	
    	if ((Element is SBXMLCore.TElXMLDOMElement) && (SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName)) || (Element.NamespaceURI != FNamespaceURI))
    	    throw new SBXMLDefs.EElXMLAdESError(725009, "Invalid XML element.");
    	FXMLElement = Element;
    	
    	FID = Element["Id"];
    	
    	FURI = Element["URI"];
    	
    	SBXMLCore.TElXMLDOMElement ChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "Transforms", FNamespaceURI);
    	if (ChildElement != null)
    	    FTransformChain.LoadFromXML(ChildElement);
	}

    /// <summary>
    /// Writes an explicit default-namespace declaration equal to this element's namespace, always
    /// writes URI, adds Id only if non-empty, and always appends the transform chain, even when it
    /// holds zero transforms.
    /// </summary>
    public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
    {
    	SBXMLCore.TElXMLDOMElement Result = null;
    
    	if (Document == null)
              throw new SBXMLDefs.EElXMLAdESError(725002, "No XML document available.");
    	
    	Result = Document.CreateElementNS(FNamespaceURI, FName);
    	FXMLElement = Result;
    	Result.SetAttributeNS("", "xmlns", FNamespaceURI);

    	Result["URI"] = FURI;

    	if ((FID != null) && (FID.Length > 0))
    	    Result["Id"] = FID;
    	
    	
    	if (Formatter != null)
    	    Formatter.AppendElement(Result, FTransformChain, Document);
    	else
    	{
    		// Without a formatter, the chain is saved with the same null formatter and appended as
    		// a direct child.
    		SBXMLCore.TElXMLDOMElement Child = FTransformChain.SaveToXML(Document, Formatter);
    		Result.AppendChild(Child);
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

    public TElXMLTransformChain TransformChain
    {
    	get
    	{
    	    return FTransformChain;
    	}
    }

    /// <summary>
    /// Settable DOM element for callers; nothing in this class reads it apart from the getter.
    /// </summary>
    public SBXMLCore.TElXMLDOMElement QualifyingProperties
    {
    	get
    	{
    	    return FQualifyingProperties;
    	}
    	set
    	{
    	    FQualifyingProperties = value;
    	}
    }
    
    public override TElXMLAdESElement.MetaClass GetMetaClass()
	{
		return MetaClass.fInstance;
	}
    /// <summary>
    /// Singleton factory for this class, following the same pattern as the classes above.
    /// </summary>
    public class MetaClass: TElXMLAdESElement.MetaClass
    {
    	internal static readonly MetaClass fInstance;
    	
    	public MetaClass()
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
    		    return typeof(TElXMLQualifyingPropertiesReference);
    		}
    		
    	}

    	static MetaClass()
    	{
    		fInstance = new MetaClass();
    	}
    	
    	public object @new(short AVersion)
    	{
    		return new TElXMLQualifyingPropertiesReference(AVersion);
    	}
    	
    	public object @new(short AVersion, string AName)
    	{
    		return new TElXMLQualifyingPropertiesReference(AVersion, AName);
    	}
    	
    	public override object @new(short AVersion, string AName, bool SupportedV141)
    	{
    		return new TElXMLQualifyingPropertiesReference(AVersion, AName, SupportedV141);
    	}
    }
	
}

/// <summary>
/// Owning list of qualifying-properties references, backed by an ArrayList; items are freed when
/// deleted, when the list is cleared and when it is destroyed.
/// </summary>
internal class TElXMLQualifyingPropertiesReferenceList: SBUtils.TSBDisposableBase
{	
    protected System.Collections.ArrayList FQualifyingPropertiesRefs;

    protected int GetCount()
	{
		return FQualifyingPropertiesRefs.Count;
	}

	/// <summary>
	/// Returns the item at Index, or throws error 724995 with the index in the message; the valid
	/// range is 0 to Count minus 1, so with three items index 3 fails.
	/// </summary>
	protected TElXMLQualifyingPropertiesReference GetQualifyingPropertiesRef(int Index)
	{
        TElXMLQualifyingPropertiesReference qualifyingPropertiesRef;
		if ((Index >= 0) && (Index < Count))
			qualifyingPropertiesRef = FQualifyingPropertiesRefs[Index] as TElXMLQualifyingPropertiesReference;
        else
            throw new SBXMLDefs.EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);

        return qualifyingPropertiesRef;
	}

    public TElXMLQualifyingPropertiesReferenceList()
    {
        FQualifyingPropertiesRefs = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Clear runs first, so every item is freed before the ArrayList itself is released.
    /// </summary>
    public override void Destroy()
    {
        Clear();
        {
            object tempRef_FQualifyingPropertiesRefs = FQualifyingPropertiesRefs;
            SBUtils.__Global.FreeAndNil(ref tempRef_FQualifyingPropertiesRefs);
            FQualifyingPropertiesRefs = (System.Collections.ArrayList)tempRef_FQualifyingPropertiesRefs;
        }
        base.Destroy();
    }

    /// <summary>
    /// A null argument is ignored and yields -1; otherwise the item is appended and its new index
    /// returned, for example 0 for the first item.
    /// </summary>
    public int Add(TElXMLQualifyingPropertiesReference AQualifyingPropertiesRef)
	{
		if (AQualifyingPropertiesRef != null)
            return FQualifyingPropertiesRefs.Add(AQualifyingPropertiesRef);
        else
            return -1;
	}

	/// <summary>
	/// Passes the index and item straight to ArrayList.Insert, which accepts indexes from 0 to
	/// Count inclusive, so an Index equal to Count appends.
	/// </summary>
	public void  Insert(int Index, TElXMLQualifyingPropertiesReference AQualifyingPropertiesRef)
	{
		FQualifyingPropertiesRefs.Insert(Index, AQualifyingPropertiesRef);
	}

	/// <summary>
	/// Frees the item before removing its slot, so later items shift down by one; an index outside
	/// 0 to Count minus 1 raises error 724995 and frees nothing.
	/// </summary>
	public void Delete(int Index)
	{
		if ((Index >= 0) && (Index < Count))
		{
			(FQualifyingPropertiesRefs[Index] as TElXMLQualifyingPropertiesReference).Free();
			FQualifyingPropertiesRefs.RemoveAt(Index);
		}
		else
            throw new SBXMLDefs.EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
	}

	/// <summary>
	/// The local Count holds the last index: with three items it is 2, and the loop visits 0, 1 and
	/// 2, freeing each item and nulling its slot before the ArrayList is emptied.
	/// </summary>
	public void Clear()
	{
		int Count = FQualifyingPropertiesRefs.Count - 1;
        for (int I = 0; I <= Count; I++)
		{
			(FQualifyingPropertiesRefs[I] as TElXMLQualifyingPropertiesReference).Free();
			FQualifyingPropertiesRefs[I] = null;
        }
        FQualifyingPropertiesRefs.Clear();
	}

    public int Count
    {
    	get
    	{
    	    return GetCount();
    	}
    
    }

    /// <summary>
    /// IndexerName sets the name under which other .NET languages see this indexer. The indexer is
    /// read-only and goes through the bounds-checked getter.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("QualifyingPropertiesReference")]
    public TElXMLQualifyingPropertiesReference this[int Index]
    {
    	get
    	{
    	    return GetQualifyingPropertiesRef(Index);
    	}
    	
    }

}
}
