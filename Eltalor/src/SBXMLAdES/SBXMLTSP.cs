/*
 * Defines four XAdES element classes on TElXMLAdESElement: a signer role with claimed roles,
 * certified roles and signed assertions, a list of complete certificate references, a CRL
 * identifier, and a CRL reference. Each class follows the same cycle: the constructor creates the
 * child objects it owns, Clear resets them, and Destroy frees them. LoadFromXML first clears, then
 * checks the element's name and namespace, then fills fields from child elements. SaveToXML builds
 * a fresh element in the given document, either directly or through a formatter bracketed by
 * Push/Pop. TElXMLCRLRef can also test whether a CRL matches its stored digest and issuer.
 */
using System;

using SBUtils;
using SBStrUtils;
using SBRDN;
using SBCRL;
using SBXMLDefs;
using SBXMLUtils;
using SBXMLCore;
using SBXMLSec;

namespace SBXMLAdES
{
  // XAdES
  
  internal class TElXMLSignerRoleV2  : TElXMLAdESElement {
    
    protected TElXMLClaimedRolesList FClaimedRoles; 
    protected TElXMLCertifiedRolesListV2 FCertifiedRolesV2; 
    protected TElXMLSignedAssertionsList FSignedAssertions; 
    
    
    
    /// <summary>
    /// Uses the default element name "SignerRoleV2" with SupportedV141 false.
    /// </summary>
    public TElXMLSignerRoleV2(short AVersion) : this(AVersion, "SignerRoleV2", false) {
    }


    public TElXMLSignerRoleV2(short AVersion, string AName) : this(AVersion, AName, false) {
    }
    
    
    /// <summary>
    /// The three lists are allocated here, so they are non-null for the object's whole life until
    /// Destroy.
    /// </summary>
    public TElXMLSignerRoleV2(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141){
      FClaimedRoles = new TElXMLClaimedRolesList();
      FCertifiedRolesV2 = new TElXMLCertifiedRolesListV2();
      FSignedAssertions = new TElXMLSignedAssertionsList();
    }
    
    
    /// <summary>
    /// FreeAndNil takes an object by ref, so each field is copied to an object temporary, freed,
    /// and the nulled temporary is written back. The base destructor runs last, after the owned
    /// lists are gone.
    /// </summary>
    public override void Destroy(){
      object __tempObject0 = FClaimedRoles;
      SBUtils.__Global.FreeAndNil(ref __tempObject0);
      FClaimedRoles = (TElXMLClaimedRolesList) __tempObject0;
      object __tempObject1 = FCertifiedRolesV2;
      SBUtils.__Global.FreeAndNil(ref __tempObject1);
      FCertifiedRolesV2 = (TElXMLCertifiedRolesListV2) __tempObject1;
      object __tempObject2 = FSignedAssertions;
      SBUtils.__Global.FreeAndNil(ref __tempObject2);
      FSignedAssertions = (TElXMLSignedAssertionsList) __tempObject2;
      base.Destroy();
    }
    
    
    /// <summary>
    /// The type check runs before base.Assign, so a source of the wrong class throws without
    /// changing any state. The lists are copied using this element's FVersion, not the source's.
    /// </summary>
    public override void Assign(TElXMLAdESElement Source){
      if (!(Source is TElXMLSignerRoleV2))
        throw new EElXMLAdESError(726275, "Invalid type cast");
      base.Assign(Source);
      TElXMLSignerRoleV2 src = Source as TElXMLSignerRoleV2;
      FClaimedRoles.Assign(src.FClaimedRoles, FVersion);
      FCertifiedRolesV2.Assign(src.FCertifiedRolesV2, FVersion);
      FSignedAssertions.Assign(src.FSignedAssertions, FVersion);
    }


    public override void Clear(){
      base.Clear();
      FClaimedRoles.Clear(); 
      FCertifiedRolesV2.Clear(); 
      FSignedAssertions.Clear();
    }

    
    /// <summary>
    /// The element counts as empty only when all three lists have no entries; the leading true does
    /// not affect the result.
    /// </summary>
    public override bool IsEmpty(){
      return true && FClaimedRoles.Count == 0 && FCertifiedRolesV2.Count == 0 && FSignedAssertions.Count == 0;
    }
   
    
    /// <summary>
    /// Clear runs before validation, so a rejected element still leaves this object emptied. If a
    /// child item fails partway through, the items already added stay in the lists.
    /// </summary>
    public override void LoadFromXML(TElXMLDOMElement Element){
      Clear();
      if (Element == null)
        throw new EElXMLAdESError(725003, "No XML element available.");
      // The local name is compared case-insensitively against FName, but the namespace must match
      // exactly. A wrong namespace throws even when the name matches.
      if (!(Element is TElXMLDOMElement && SBStrUtils.__Global.LowerCase((Element as TElXMLDOMElement).LocalName) == SBStrUtils.__Global.LowerCase(FName)) || ((Element as TElXMLDOMElement).NamespaceURI != FNamespaceURI))
        throw new EElXMLAdESError(725009, "Invalid XML element.");
      FXMLElement = Element;
      // Each container is optional; when it is missing, the matching list stays empty. Only
      // element nodes (NodeType 1) with the exact-case child name are loaded, and text, comments
      // and other elements are skipped. The variable ClaimedRolesElement is reused for all three
      // containers.
      TElXMLDOMElement ClaimedRolesElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "ClaimedRoles", FNamespaceURI);
      if (ClaimedRolesElement != null) {
        TElXMLDOMNode Child = ClaimedRolesElement.FirstChild;
        while (Child != null) {
          if ((Child.NodeType == 1) && (Child.LocalName == "ClaimedRole")) {
            TElXMLClaimedRole ClaimedRole = new TElXMLClaimedRole(FVersion);
            try {
              ClaimedRole.LoadFromXML(Child as TElXMLDOMElement);
              FClaimedRoles.Add(ClaimedRole);
            } catch (Exception) {
              object __tempObject0 = ClaimedRole;
              SBUtils.__Global.FreeAndNil(ref __tempObject0);
              ClaimedRole = (TElXMLClaimedRole) __tempObject0;
              throw;
            }
          }
          Child = Child.NextSibling;
        }
      }
      // Loads CertifiedRole children from the CertifiedRolesV2 container, handled the same way as
      // the claimed roles above.
      ClaimedRolesElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "CertifiedRolesV2", FNamespaceURI);
      if (ClaimedRolesElement != null) {
        TElXMLDOMNode Child = ClaimedRolesElement.FirstChild;
        while (Child != null) {
          if ((Child.NodeType == 1) && (Child.LocalName == "CertifiedRole")) {
            TElXMLCertifiedRoleV2 CertifiedRole = new TElXMLCertifiedRoleV2(FVersion);
            try {
              CertifiedRole.LoadFromXML(Child as TElXMLDOMElement);
              FCertifiedRolesV2.Add(CertifiedRole);
            } catch (Exception) {
              object __tempObject1 = CertifiedRole;
              SBUtils.__Global.FreeAndNil(ref __tempObject1);
              CertifiedRole = (TElXMLCertifiedRoleV2) __tempObject1;
              throw;
            }
          }
          Child = Child.NextSibling;
        }
      }
      // Loads SignedAssertion children from the SignedAssertions container, handled the same way.
      ClaimedRolesElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "SignedAssertions", FNamespaceURI);
      if (ClaimedRolesElement != null) {
        TElXMLDOMNode Child = ClaimedRolesElement.FirstChild;
        while (Child != null) {
          if ((Child.NodeType == 1) && (Child.LocalName == "SignedAssertion")) {
            TElXMLSignedAssertion SignedAssertion = new TElXMLSignedAssertion(FVersion);
            try {
              SignedAssertion.LoadFromXML(Child as TElXMLDOMElement);
              FSignedAssertions.Add(SignedAssertion);
            } catch (Exception) {
              object __tempObject2 = SignedAssertion;
              SBUtils.__Global.FreeAndNil(ref __tempObject2);
              SignedAssertion = (TElXMLSignedAssertion) __tempObject2;
              throw;
            }
          }
          Child = Child.NextSibling;
        }
      }
    }
    
    
    /// <summary>
    /// FXMLElement is repointed to the new element. A container is written only when its list is
    /// non-empty, so an empty list leaves no trace in the output.
    /// </summary>
    public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter){
      if (Document == null)
        throw new EElXMLAdESError(725002, "No XML document available.");
      TElXMLDOMElement Element = Document.CreateElementNS(FNamespaceURI, FName);
      FXMLElement = Element;
      
      int i;
      if (FClaimedRoles.Count > 0) {
        TElXMLDOMElement ClaimedRolesElement = Document.CreateElementNS(FNamespaceURI, "ClaimedRoles");
        // With a formatter, Element is pushed before the children are written and popped before
        // the container itself is appended to Element. The Push and Pop must stay paired.
        if (Formatter != null)
          Formatter.Push(Element);
        {
          // The loop runs Count times: __stop0 starts at Count-1, the guard skips the loop when
          // the list is empty, and __stop0 is then raised to Count as the exit value. For example,
          // Count 3 gives i = 0, 1, 2.
          int __stop0 = FClaimedRoles.Count - 1;
          i = 0;
          if (i <= __stop0) {
            __stop0++;
            do {
              // Each item's FName is overwritten with the fixed child name before saving, and it
              // keeps that name afterwards.
              FClaimedRoles[i].FName = "ClaimedRole";
              if (Formatter != null)
                Formatter.AppendElement(ClaimedRolesElement, FClaimedRoles[i], Document);
              else {
                TElXMLDOMElement ClaimedElement = FClaimedRoles[i].SaveToXML(Document);
                ClaimedRolesElement.AppendChild(ClaimedElement);
              }
              i++;
            } while (i != __stop0);
          }
        }
        if (Formatter != null) {
          Formatter.Pop();
          Formatter.AppendElement(Element, ClaimedRolesElement);
        } else
          Element.AppendChild(ClaimedRolesElement);
      }
      
      if (FCertifiedRolesV2.Count > 0) {
        TElXMLDOMElement CertifiedRolesElement = Document.CreateElementNS(FNamespaceURI, "CertifiedRolesV2");
        if (Formatter != null)
          Formatter.Push(Element);
        {
          int __stop1 = FCertifiedRolesV2.Count - 1;
          i = 0;
          if (i <= __stop1) {
            __stop1++;
            do {
              FCertifiedRolesV2[i].FName = "CertifiedRole";
              if (Formatter != null)
                Formatter.AppendElement(CertifiedRolesElement, FCertifiedRolesV2[i], Document);
              else {
                TElXMLDOMElement CertifiedElement = FCertifiedRolesV2[i].SaveToXML(Document);
                CertifiedRolesElement.AppendChild(CertifiedElement);
              }
              i++;
            } while (i != __stop1);
          }
        }
        if (Formatter != null) {
          Formatter.Pop();
          Formatter.AppendElement(Element, CertifiedRolesElement);
        } else
          Element.AppendChild(CertifiedRolesElement);
      }
      
      if (FSignedAssertions.Count > 0) {
        // Despite its name, this variable holds the SignedAssertions container.
        TElXMLDOMElement CertifiedRolesElement = Document.CreateElementNS(FNamespaceURI, "SignedAssertions");
        if (Formatter != null)
          Formatter.Push(Element);
        {
          int __stop2 = FSignedAssertions.Count - 1;
          i = 0;
          if (i <= __stop2) {
            __stop2++;
            do {
              FSignedAssertions[i].FName = "SignedAssertion";
              if (Formatter != null)
                Formatter.AppendElement(CertifiedRolesElement, FSignedAssertions[i], Document);
              else {
                TElXMLDOMElement CertifiedElement = FSignedAssertions[i].SaveToXML(Document);
                CertifiedRolesElement.AppendChild(CertifiedElement);
              }
              i++;
            } while (i != __stop2);
          }
        }
        if (Formatter != null) {
          Formatter.Pop();
          Formatter.AppendElement(Element, CertifiedRolesElement);
        } else
          Element.AppendChild(CertifiedRolesElement);
      }
      
      
      return Element;
    }


    /// <summary>
    /// Returns the owned list itself; the caller must not free it.
    /// </summary>
    public TElXMLClaimedRolesList ClaimedRoles { 
      get {
        return FClaimedRoles;
      }
    }


    public TElXMLCertifiedRolesListV2 CertifiedRolesV2 { 
      get {
        return FCertifiedRolesV2;
      }
    }


    public TElXMLSignedAssertionsList SignedAssertions { 
      get {
        return FSignedAssertions;
      }
    }
    
    
    #region ExtraSyntax
    public class MetaClass : TElXMLAdESElement.MetaClass {
      public MetaClass() { }
      internal static readonly MetaClass fInstance = new MetaClass();
      public static MetaClass Instance { get { return fInstance; } }
      public override Type ActualType { get { return typeof(TElXMLSignerRoleV2); } }
      public object @new(short AVersion){ return new TElXMLSignerRoleV2(AVersion); }  
      public object @new(short AVersion, string AName){ return new TElXMLSignerRoleV2(AVersion, AName); }  
      public override object @new(short AVersion, string AName, bool SupportedV141){ return new TElXMLSignerRoleV2(AVersion, AName, SupportedV141); }  
    }
    /// <summary>
    /// Returns the shared singleton, not a new instance.
    /// </summary>
    public override TElXMLAdESElement.MetaClass GetMetaClass(){ return TElXMLSignerRoleV2.MetaClass.fInstance; }  

    #endregion



  }
  
  /// <summary>
  /// Holds an optional Id attribute and a list of certificate IDs. The list is owned and freed in
  /// Destroy.
  /// </summary>
  internal class TElXMLCompleteCertificateRefs  : TElXMLAdESElement {
    
    protected string FID;
    protected TElXMLCertIDList FCertRefs; 
    
    
    public TElXMLCompleteCertificateRefs(short AVersion) : this(AVersion, "CompleteCertificateRefs", false) {
    }


    public TElXMLCompleteCertificateRefs(short AVersion, string AName) : this(AVersion, AName, false) {
    }
    
    
    public TElXMLCompleteCertificateRefs(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141){
      FCertRefs = new TElXMLCertIDList();
      // FID starts as EmptyXMLString. IsEmpty and SaveToXML test it with IsNullOrEmpty.
      FID = SBXMLDefs.__Global.EmptyXMLString;
    }
    
    
    public override void Destroy(){
      object __tempObject0 = FCertRefs;
      SBUtils.__Global.FreeAndNil(ref __tempObject0);
      FCertRefs = (TElXMLCertIDList) __tempObject0;
      SBUtils.__Global.ReleaseString(ref FID);
      base.Destroy();
    }
    
    
    public override void Clear(){
      base.Clear();
      FID = SBXMLDefs.__Global.EmptyXMLString;
      FCertRefs.Clear();
    }

    
    /// <summary>
    /// Empty means no Id and no certificate references.
    /// </summary>
    public override bool IsEmpty(){
      return true
        && string.IsNullOrEmpty(FID)
        && (FCertRefs.Count == 0)
      ;
    }
   
    
    public override void LoadFromXML(TElXMLDOMElement Element){
      Clear();
      if (Element == null)
        throw new EElXMLAdESError(725003, "No XML element available.");
      if (!(Element is TElXMLDOMElement && SBStrUtils.__Global.LowerCase((Element as TElXMLDOMElement).LocalName) == SBStrUtils.__Global.LowerCase(FName)) || ((Element as TElXMLDOMElement).NamespaceURI != FNamespaceURI))
        throw new EElXMLAdESError(725009, "Invalid XML element.");
      FXMLElement = Element;
      // The Id attribute is copied as-is from the element indexer.
      FID = Element["Id"];
      TElXMLDOMElement CertRefsElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "CertRefs", FNamespaceURI);
      if (CertRefsElement != null) {
        TElXMLDOMNode Child = CertRefsElement.FirstChild;
        while (Child != null) {
          // Unlike the signer role children, the child name is lower-cased before comparison, so
          // "Cert", "cert" or "CERT" are all accepted.
          if ((Child.NodeType == 1) && (SBStrUtils.__Global.LowerCase(Child.LocalName) == "cert")) {
            TElXMLCertID CertID = new TElXMLCertID(FVersion);
            try {
              CertID.LoadFromXML(Child as TElXMLDOMElement);
              FCertRefs.Add(CertID);
            } catch (Exception) {
              object __tempObject0 = CertID;
              SBUtils.__Global.FreeAndNil(ref __tempObject0);
              CertID = (TElXMLCertID) __tempObject0;
              throw;
            }
          }
          Child = Child.NextSibling;
        }
      }
    }
    
    
    public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter){
      if (Document == null)
        throw new EElXMLAdESError(725002, "No XML document available.");
      TElXMLDOMElement Element = Document.CreateElementNS(FNamespaceURI, FName);
      FXMLElement = Element;
      int i;
      
      // The Id attribute is written only when FID is non-empty.
      if (!string.IsNullOrEmpty(FID))
        Element["Id"] = FID;
      
      // The CertRefs container is always written, even when the list is empty (Count 0 gives
      // __stop0 = -1, so the loop is skipped). Item names are left as they are, not overwritten.
      TElXMLDOMElement CertRefsElement = Document.CreateElementNS(FNamespaceURI, "CertRefs");
      if (Formatter != null)
        Formatter.Push(Element);
      {
        int __stop0 = FCertRefs.Count - 1;
        i = 0;
        if (i <= __stop0) {
          __stop0++;
          do {
            if (Formatter != null)
              Formatter.AppendElement(CertRefsElement, FCertRefs[i], Document);
            else {
              TElXMLDOMElement CertElement = FCertRefs[i].SaveToXML(Document);
              CertRefsElement.AppendChild(CertElement);
            }
            i++;
          } while (i != __stop0);
        }
      }
      if (Formatter != null) {
        Formatter.Pop();
        Formatter.AppendElement(Element, CertRefsElement);
      } else
        Element.AppendChild(CertRefsElement);
      
      return Element;
    }


    public string ID { 
      get {
        return FID;
      }
      set {
        FID = value;
      }
    }


    public TElXMLCertIDList CertRefs { 
      get {
        return FCertRefs;
      }
    }
    
    
    #region ExtraSyntax
    public class MetaClass : TElXMLAdESElement.MetaClass {
      public MetaClass() { }
      internal static readonly MetaClass fInstance = new MetaClass();
      public static MetaClass Instance { get { return fInstance; } }
      public override Type ActualType { get { return typeof(TElXMLCompleteCertificateRefs); } }
      public object @new(short AVersion){ return new TElXMLCompleteCertificateRefs(AVersion); }  
      public object @new(short AVersion, string AName){ return new TElXMLCompleteCertificateRefs(AVersion, AName); }  
      public override object @new(short AVersion, string AName, bool SupportedV141){ return new TElXMLCompleteCertificateRefs(AVersion, AName, SupportedV141); }  
    }
    public override TElXMLAdESElement.MetaClass GetMetaClass(){ return TElXMLCompleteCertificateRefs.MetaClass.fInstance; }  

    #endregion



  }
  
  /// <summary>
  /// Holds the issuer, issue time, number and URI of a CRL. The issue time is stored as XML text,
  /// and FNumber uses -1 to mean absent.
  /// </summary>
  internal class TElXMLCRLIdentifier  : TElXMLAdESElement {
    
    protected string FIssuer;
    protected string FIssueTime;
    protected int FNumber;
    protected string FURI; 
    
    
    /// <summary>
    /// Parses the stored text on every read; the result for empty or malformed text depends on
    /// XMLStringToDateTime.
    /// </summary>
    protected System.DateTime GetIssueTimeUTC(){
      return SBXMLUtils.__Global.XMLStringToDateTime(FIssueTime);
    }


    /// <summary>
    /// Replaces the stored text with the formatted date, so IssueTime and IssueTimeUTC always
    /// reflect one value.
    /// </summary>
    protected void SetIssueTimeUTC(System.DateTime Value){
      FIssueTime = SBXMLUtils.__Global.DateTimeToXMLString(Value);
    }
    
    
    public TElXMLCRLIdentifier(short AVersion) : this(AVersion, "CRLIdentifier", false) {
    }


    public TElXMLCRLIdentifier(short AVersion, string AName) : this(AVersion, AName, false) {
    }
    
    
    public TElXMLCRLIdentifier(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141){
      FIssuer = SBXMLDefs.__Global.EmptyXMLString;
      FIssueTime = SBXMLDefs.__Global.EmptyXMLString;
      // -1 marks an unset number. IsEmpty treats any negative value as unset, and SaveToXML omits
      // Number when it is negative.
      FNumber = -1;
      FURI = SBXMLDefs.__Global.EmptyXMLString;
    }
    
    
    public override void Destroy(){
      SBUtils.__Global.ReleaseString(ref FIssuer);
      SBUtils.__Global.ReleaseString(ref FIssueTime);
      SBUtils.__Global.ReleaseString(ref FURI);
      base.Destroy();
    }
    
    
    public override void Clear(){
      base.Clear();
      FIssuer = SBXMLDefs.__Global.EmptyXMLString;
      FIssueTime = SBXMLDefs.__Global.EmptyXMLString;
      FNumber = -1;
      FURI = SBXMLDefs.__Global.EmptyXMLString;
    }

    
    /// <summary>
    /// Empty means every string is null or empty and the number is negative.
    /// </summary>
    public override bool IsEmpty(){
      return true
        && string.IsNullOrEmpty(FIssuer)
        && string.IsNullOrEmpty(FIssueTime)
        && (FNumber < 0)
        && string.IsNullOrEmpty(FURI)
      ;
    }
   
    
    public override void LoadFromXML(TElXMLDOMElement Element){
      Clear();
      if (Element == null)
        throw new EElXMLAdESError(725003, "No XML element available.");
      if (!(Element is TElXMLDOMElement && SBStrUtils.__Global.LowerCase((Element as TElXMLDOMElement).LocalName) == SBStrUtils.__Global.LowerCase(FName)) || ((Element as TElXMLDOMElement).NamespaceURI != FNamespaceURI))
        throw new EElXMLAdESError(725009, "Invalid XML element.");
      FXMLElement = Element;
      // The URI attribute is read directly; Issuer is taken as raw text without trimming.
      FURI = Element["URI"];
      TElXMLDOMElement ChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "Issuer", FNamespaceURI);
      if (ChildElement != null)
        FIssuer = SBXMLUtils.__Global.GetStrictTextFromXMLElement(ChildElement);
      ChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "IssueTime", FNamespaceURI);
      // IssueTime text is trimmed before it is stored.
      if (ChildElement != null)
        FIssueTime = SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(ChildElement));
      ChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "Number", FNamespaceURI);
      if (ChildElement != null)
        FNumber = SBStrUtils.__Global.StrToIntDef(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(ChildElement)), FNumber);
    }
    
    
    public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter){
      if (Document == null)
        throw new EElXMLAdESError(725002, "No XML document available.");
      TElXMLDOMElement Element = Document.CreateElementNS(FNamespaceURI, FName);
      FXMLElement = Element;
      
      // The URI attribute is written only when non-empty. Issuer and IssueTime elements are always
      // written, even with empty text.
      if (!string.IsNullOrEmpty(FURI))
        Element["URI"] = FURI;
      TElXMLDOMElement ChildElement = Document.CreateElementNS(FNamespaceURI, "Issuer");
      if (Formatter != null)
        Formatter.AppendElementWithText(Element, ChildElement, FIssuer, 0);
      else {
        SBXMLUtils.__Global.AddTextToXMLElement(FIssuer, ChildElement);
        Element.AppendChild(ChildElement);
      }
      ChildElement = Document.CreateElementNS(FNamespaceURI, "IssueTime");
      if (Formatter != null)
        Formatter.AppendElementWithText(Element, ChildElement, FIssueTime, 0);
      else {
        SBXMLUtils.__Global.AddTextToXMLElement(FIssueTime, ChildElement);
        Element.AppendChild(ChildElement);
      }
      // Reads the Number property, which returns FNumber, so a negative number omits the element
      // entirely.
      if (Number >= 0) {
        ChildElement = Document.CreateElementNS(FNamespaceURI, "Number");
        if (Formatter != null)
          Formatter.AppendElementWithText(Element, ChildElement, SBStrUtils.__Global.IntToStr(Number), 0);
        else {
          SBXMLUtils.__Global.AddTextToXMLElement(SBStrUtils.__Global.IntToStr(Number), ChildElement);
          Element.AppendChild(ChildElement);
        }
      }
      return Element;
    }


    public string Issuer { 
      get {
        return FIssuer;
      }
      set {
        FIssuer = value;
      }
    }


    public string IssueTime { 
      get {
        return FIssueTime;
      }
      set {
        FIssueTime = value;
      }
    }


    public System.DateTime IssueTimeUTC { 
      get {
        return GetIssueTimeUTC();
      }
      set {
        SetIssueTimeUTC(value);
      }
    }


    public int Number { 
      get {
        return FNumber;
      }
      set {
        FNumber = value;
      }
    }


    public string URI { 
      get {
        return FURI;
      }
      set {
        FURI = value;
      }
    }
    
    
    #region ExtraSyntax
    public class MetaClass : TElXMLAdESElement.MetaClass {
      public MetaClass() { }
      internal static readonly MetaClass fInstance = new MetaClass();
      public static MetaClass Instance { get { return fInstance; } }
      public override Type ActualType { get { return typeof(TElXMLCRLIdentifier); } }
      public object @new(short AVersion){ return new TElXMLCRLIdentifier(AVersion); }  
      public object @new(short AVersion, string AName){ return new TElXMLCRLIdentifier(AVersion, AName); }  
      public override object @new(short AVersion, string AName, bool SupportedV141){ return new TElXMLCRLIdentifier(AVersion, AName, SupportedV141); }  
    }
    public override TElXMLAdESElement.MetaClass GetMetaClass(){ return TElXMLCRLIdentifier.MetaClass.fInstance; }  

    #endregion



  }
  
  /// <summary>
  /// Pairs a digest of a CRL with an optional CRLIdentifier. The digest object is always allocated,
  /// while the identifier is created on first access.
  /// </summary>
  internal class TElXMLCRLRef  : TElXMLAdESElement {
    
    protected TElXMLDigestAlgAndValue FDigestAlgAndValue;
    protected TElXMLCRLIdentifier FCRLIdentifier; 
    
    
    /// <summary>
    /// Creates the identifier on demand with this element's FVersion. Reading CRLIdentifier
    /// therefore never yields null, even after Clear or after the setter is given null.
    /// </summary>
    protected TElXMLCRLIdentifier GetCRLIdentifier(){
      if (FCRLIdentifier == null)
        FCRLIdentifier = new TElXMLCRLIdentifier(FVersion);
      return FCRLIdentifier;
    }
    
    
    public TElXMLCRLRef(short AVersion) : this(AVersion, "CRLRef", false) {
    }


    public TElXMLCRLRef(short AVersion, string AName) : this(AVersion, AName, false) {
    }
    
    
    public TElXMLCRLRef(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141){
      // The digest object is created with AVersion, and the identifier stays null until something
      // reads the CRLIdentifier property.
      FDigestAlgAndValue = new TElXMLDigestAlgAndValue(AVersion);
      FCRLIdentifier = null;
    }
    
    
    public override void Destroy(){
      object __tempObject0 = FDigestAlgAndValue;
      SBUtils.__Global.FreeAndNil(ref __tempObject0);
      FDigestAlgAndValue = (TElXMLDigestAlgAndValue) __tempObject0;
      object __tempObject1 = FCRLIdentifier;
      SBUtils.__Global.FreeAndNil(ref __tempObject1);
      FCRLIdentifier = (TElXMLCRLIdentifier) __tempObject1;
      base.Destroy();
    }
    
    
    /// <summary>
    /// The identifier is freed rather than cleared, so SaveToXML skips it until it is accessed
    /// again.
    /// </summary>
    public override void Clear(){
      base.Clear();
      FDigestAlgAndValue.Clear();
      object __tempObject0 = FCRLIdentifier;
      SBUtils.__Global.FreeAndNil(ref __tempObject0);
      FCRLIdentifier = (TElXMLCRLIdentifier) __tempObject0;
    }

    
    /// <summary>
    /// A missing identifier counts as empty.
    /// </summary>
    public override bool IsEmpty(){
      return true
        && FDigestAlgAndValue.IsEmpty()
        && ((FCRLIdentifier != null ? FCRLIdentifier.IsEmpty() : true))
      ;
    }


    /// <summary>
    /// Returns true only when both the digest of the CRL's saved image equals DigestValue and the
    /// stored issuer matches the CRL issuer. A null CRL, a digest mismatch or an issuer mismatch
    /// all return false.
    /// </summary>
    public bool IsMatch(TElAbstractCRL ACRL){
      byte[] CRLImage = null;
      
      bool Result = false;
      if (ACRL == null)
        return Result;

      try {
        int CRLImageSize = 0;
        // The first call is made with an empty buffer and size 0. The size it reports is used to
        // allocate the buffer for the second call, and the final SetLength trims to the size
        // actually written.
        ACRL.SaveToBuffer(ref CRLImage, ref CRLImageSize);
        SBUtils.__Global.SetLength(ref CRLImage, CRLImageSize);
        ACRL.SaveToBuffer(ref CRLImage, ref CRLImageSize);
        SBUtils.__Global.SetLength(ref CRLImage, CRLImageSize);

        // The digest algorithm is taken from the DigestMethod URI, and CRLImage is replaced by the
        // digest bytes.
        CRLImage = SBXMLSec.__Global.CalculateDigest(CRLImage, SBXMLSec.__Global.URIToDigestMethod(DigestAlgAndValue.DigestMethod));
        if (!SBUtils.__Global.CompareMem(DigestAlgAndValue.DigestValue, CRLImage)) {
          return Result;
        }
        
        TElRelativeDistinguishedName CRLIssuer = new TElRelativeDistinguishedName();  
        try {
          // Reading CRLIdentifier creates an empty identifier if none exists, so the issuer
          // comparison then runs against an empty string. The issuer text is parsed into an RDN
          // and compared non-strictly with the CRL's issuer.
          SBXMLSec.__Global.ExtractRDN(CRLIdentifier.Issuer, CRLIssuer);
          if (!SBRDN.__Global.NonstrictCompareRDNAsStrings(CRLIssuer, ACRL.Issuer))
            return Result;
        } finally {
          // The RDN object is freed even on the early return above.
          Object __tempObject0 = CRLIssuer;
          SBUtils.__Global.FreeAndNil(ref __tempObject0);
          CRLIssuer = (TElRelativeDistinguishedName) __tempObject0;
        }
        Result = true;
      } finally {
        // Releases the image or digest buffer on every path once the try block is entered.
        SBUtils.__Global.ReleaseArray(ref CRLImage);
      }
      return Result;
    }
    
    
    public override void LoadFromXML(TElXMLDOMElement Element){
      Clear();
      if (Element == null)
        throw new EElXMLAdESError(725003, "No XML element available.");
      if (!(Element is TElXMLDOMElement && SBStrUtils.__Global.LowerCase((Element as TElXMLDOMElement).LocalName) == SBStrUtils.__Global.LowerCase(FName)) || ((Element as TElXMLDOMElement).NamespaceURI != FNamespaceURI))
        throw new EElXMLAdESError(725009, "Invalid XML element.");
      FXMLElement = Element;
      TElXMLDOMElement ChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "DigestAlgAndValue", FNamespaceURI);
      if (ChildElement != null)
        FDigestAlgAndValue.LoadFromXML(ChildElement);
      ChildElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "CRLIdentifier", FNamespaceURI);
      // Going through the property creates the identifier before it loads; a missing CRLIdentifier
      // child leaves the field null after Clear.
      if (ChildElement != null)
        CRLIdentifier.LoadFromXML(ChildElement);
    }
    
    
    public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter){
      if (Document == null)
        throw new EElXMLAdESError(725002, "No XML document available.");
      TElXMLDOMElement Element = Document.CreateElementNS(FNamespaceURI, FName);
      FXMLElement = Element;

      // DigestAlgAndValue is always written, even when it is empty.
      if (Formatter != null)
        Formatter.AppendElement(Element, FDigestAlgAndValue, Document);
      else {
        TElXMLDOMElement ChildElement = FDigestAlgAndValue.SaveToXML(Document);
        Element.AppendChild(ChildElement);
      }
      
      // The identifier is written only when it exists and holds data.
      if ((FCRLIdentifier != null) && !FCRLIdentifier.IsEmpty()) {
        if (Formatter != null)
          Formatter.AppendElement(Element, FCRLIdentifier, Document);
        else {
          TElXMLDOMElement ChildElement = FCRLIdentifier.SaveToXML(Document);
          Element.AppendChild(ChildElement);
        }
      }
      return Element;
    }


    public TElXMLDigestAlgAndValue DigestAlgAndValue { 
      get {
        return FDigestAlgAndValue;
      }
    }


    /// <summary>
    /// The setter stores the given instance without copying it, and Clear and Destroy will later
    /// free whatever instance is held.
    /// </summary>
    public TElXMLCRLIdentifier CRLIdentifier { 
      get {
        return GetCRLIdentifier();
      }
      set {
        FCRLIdentifier = value;
      }
    }
    
    
    #region ExtraSyntax
    /// <summary>
    /// Singleton factory for this class, following the same pattern as the other MetaClass types.
    /// </summary>
    public class MetaClass : TElXMLAdESElement.MetaClass {
      public MetaClass() { }
      internal static readonly MetaClass fInstance = new MetaClass();
      public static MetaClass Instance { get { return fInstance; } }
      public override Type ActualType { get { return typeof(TElXMLCRLRef); } }
      public object @new(short AVersion){ return new TElXMLCRLRef(AVersion); }  
      public object @new(short AVersion, string AName){ return new TElXMLCRLRef(AVersion, AName); }  
      public override object @new(short AVersion, string AName, bool SupportedV141){ return new TElXMLCRLRef(AVersion, AName, SupportedV141); }  
    }
    public override TElXMLAdESElement.MetaClass GetMetaClass(){ return TElXMLCRLRef.MetaClass.fInstance; }  

    #endregion



  }
}
