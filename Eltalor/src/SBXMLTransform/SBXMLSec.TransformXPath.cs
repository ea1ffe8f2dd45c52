/*
 * Implements the XPath filtering transform and a separate filter-item holder. LoadFromXML reads
 * the expression and its prefixes from the ds:XPath child, and SaveToXML writes them back; both
 * record that element so here() can return it. The node overloads merge local prefixes into the
 * full map and wrap the expression as a predicate over every node, attribute and namespace node.
 * They then evaluate it, drop document, doctype and single-space placeholder nodes, and pair each
 * kept node with a reference before filling the output lists. Byte input is parsed into a kept
 * document first. TElXMLXPathFilterItem stores an expression, prefixes, a filter code and an
 * element.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using SBUtils;
using SBX509;
using SBASN1;
using SBXMLDefs;
using SBXMLCore;
using SBXMLUtils;
using SBXMLPath;
using SBXMLSec;
using SBPEM;
using SBXMLTransform;

namespace SBXMLTransform
{
 internal class TElXMLXPathTransform : TElXMLTransform
 {
  /// <summary>
  /// Holds prefixes declared on the ds:XPath element itself, plus any that callers add through
  /// NamespaceMap. SaveToXML writes back only these.
  /// </summary>
  protected internal TElXMLNamespaceMap FNamespaceMap;
  /// <summary>
  /// Holds the prefixes used for evaluation: the local ones plus those declared on the transform
  /// element and its ancestors. An entry already present is never replaced.
  /// </summary>
  protected internal TElXMLNamespaceMap FFullNamespaceMap;
  /// <summary>
  /// Holds the ds:XPath element that here() returns. It is set by LoadFromXML and SaveToXML, and is
  /// null after construction or Clear.
  /// </summary>
  protected internal TElXMLDOMElement FXPathXMLElement;
  protected internal string FXPath;
  /// <summary>
  /// This callback is handed to SelectNodes. For here() it replaces List with a one-item list
  /// holding the ds:XPath element, and throws if the transform was neither loaded nor saved. Other
  /// function names leave List as given.
  /// </summary>
  protected internal void HandleCustomFunction(object Sender, string FunctionName, ref ArrayList List)
  {
   if (FunctionName == "here")
   {
    if (FXPathXMLElement == null)
     throw new EElXMLTransformError(725512, "Context required for here() function (XPath transform is not saved).");
    
    List = new ArrayList();
    
    List.Add(FXPathXMLElement);
   }
  }
  
  /// <summary>
  /// Prefixes are copied entry by entry so the clone owns separate maps, while the ds:XPath element
  /// is shared.
  /// </summary>
  protected internal override TElXMLTransform Clone()
  {
   TElXMLTransform Result = new TElXMLXPathTransform();
   Result.FTransformAlgorithmURI = FTransformAlgorithmURI;
   ((Result as TElXMLXPathTransform)).XPath = XPath;
   ((Result as TElXMLXPathTransform)).FXPathXMLElement = FXPathXMLElement;
   
   int High = NamespaceMap.Count - 1;
   for (int I = 0; I <= High; I++)
    ((Result as TElXMLXPathTransform)).NamespaceMap.AddNamespace(NamespaceMap[I], NamespaceMap.get_URI(I));
   
   High = FFullNamespaceMap.Count - 1;
   for (int I = 0; I <= High; I++)
    ((Result as TElXMLXPathTransform)).FFullNamespaceMap.AddNamespace(FFullNamespaceMap[I], FFullNamespaceMap.get_URI(I));
   
   return Result;
  }
  
  public TElXMLXPathTransform() : base()
  {
   FTransformProperties = new TElSet(new object[]{(short)2});
   FNamespaceMap = new TElXMLNamespaceMap();
   FFullNamespaceMap = new TElXMLNamespaceMap();
   FXPath = SBXMLDefs.__Global.EmptyXMLString;
   FXPathXMLElement = null;
  }
  
  public override void Destroy()
  {
   object OldMap = FFullNamespaceMap;
   SBUtils.__Global.FreeAndNil(ref OldMap);
   FFullNamespaceMap = (TElXMLNamespaceMap)OldMap;
   OldMap = FNamespaceMap;
   SBUtils.__Global.FreeAndNil(ref OldMap);
   FNamespaceMap = (TElXMLNamespaceMap)OldMap;
   SBUtils.__Global.ReleaseString(ref FXPath);
   
   FXPathXMLElement = null;
   base.Destroy();
  }
  
  public static string GetDefaultTransformAlgorithmURI()
  {
   return ((TElXMLXPathTransform.MetaClass)TElXMLXPathTransform.MetaClass.Instance).GetDefaultTransformAlgorithmURI();
  }
  
  public static bool IsTransformAlgorithmSupported(string Algorithm)
  {
   return ((TElXMLXPathTransform.MetaClass)TElXMLXPathTransform.MetaClass.Instance).IsTransformAlgorithmSupported(Algorithm);
  }
  
 
  /// <summary>
  /// The maps are freed and then replaced with empty ones rather than left null. Clone and the
  /// TransformData overloads read them without null checks.
  /// </summary>
  public override void Clear()
  {
   base.Clear();
   FXPath = SBXMLDefs.__Global.EmptyXMLString;
   FXPathXMLElement = null;
   object OldMap = FFullNamespaceMap;
   SBUtils.__Global.FreeAndNil(ref OldMap);
   FFullNamespaceMap = (TElXMLNamespaceMap)OldMap;
   OldMap = FNamespaceMap;
   SBUtils.__Global.FreeAndNil(ref OldMap);
   FNamespaceMap = (TElXMLNamespaceMap)OldMap;
   FNamespaceMap = new TElXMLNamespaceMap();
   FFullNamespaceMap = new TElXMLNamespaceMap();
  }
  
  /// <summary>
  /// Nothing beyond the base load happens when the transform element has no ds:XPath child. In that
  /// case the expression, the maps and here() keep their earlier state, except that
  /// FXPathXMLElement becomes null.
  /// </summary>
  public override void LoadFromXML(TElXMLDOMElement Element)
  {
   string NSNodeName = null;
   string NSNodeValue = null;
   base.LoadFromXML(Element);
   try
   {
    TElXMLDOMElement ExprElem;
    TElXMLDOMNode Node;
    ExprElem = SBXMLSec.__Global.FindChildElementSig(Element, "XPath");
    FXPathXMLElement = ExprElem;
    if (ExprElem != null)
    {
     XPath = SBXMLUtils.__Global.GetStrictTextFromXMLElement(ExprElem);
     
     // Get namespaces defined in xpath element
     int AttrHigh = ExprElem.Attributes.Count - 1;
     for (int J = 0; J <= AttrHigh; J++)
     {
      if (ExprElem.Attributes[J].Prefix == "xmlns")
      {
       NSNodeName = ExprElem.Attributes[J].LocalName;
       NSNodeValue = ExprElem.Attributes[J].NodeValue;
       
       // An xmlns-prefixed attribute with an empty local name falls back to the element's own
       // prefix and namespace URI.
       if (NSNodeName == null || NSNodeName.Length == 0)
       {
        NSNodeName = ExprElem.Prefix;
        NSNodeValue = ExprElem.NamespaceURI;
       }
       
       // Declarations found on the ds:XPath element go into both maps, so they are saved again and
       // win over any ancestor declaration.
       if (NSNodeName != null && NSNodeName.Length > 0)
       {
        FNamespaceMap.AddNamespace(NSNodeName, NSNodeValue);
        FFullNamespaceMap.AddNamespace(NSNodeName, NSNodeValue);
       }
      }
     }
     
     // Ancestors add the prefixes not defined yet
     Node = Element;
     // The walk starts at the transform element, not its ds:XPath child, and climbs to the root,
     // skipping non-elements. A prefix is added only when absent, so the innermost declaration
     // wins. Example: if xmlns:a is declared on both Transform and Signature, the value from
     // Transform stays.
     while (true)
     {
      if (Node == null)
       break;
      
      if (Node.NodeType == 1)
      {
       ExprElem = Node as TElXMLDOMElement;
       int AncestorAttrHigh = ExprElem.Attributes.Count - 1;
       for (int J = 0; J <= AncestorAttrHigh; J++)
       {
        if (ExprElem.Attributes[J].Prefix == "xmlns")
        {
         NSNodeName = ExprElem.Attributes[J].LocalName;
         NSNodeValue = ExprElem.Attributes[J].NodeValue;
         
         if (NSNodeName != null && NSNodeName.Length > 0 && string.IsNullOrEmpty(FFullNamespaceMap.FindNamespace(NSNodeName)))
         {
          FFullNamespaceMap.AddNamespace(NSNodeName, NSNodeValue);
         }
        }
       }
      }
      
      Node = Node.ParentNode;
     }
    }
   }
   finally
   {
    // The last prefix and URI strings are released even when reading throws.
    SBUtils.__Global.ReleaseString(ref NSNodeName);
    SBUtils.__Global.ReleaseString(ref NSNodeValue);
   }
  }
  
  /// <summary>
  /// Only FNamespaceMap is written. Empty prefixes are skipped, and so is the reserved xml prefix,
  /// which never needs a declaration.
  /// </summary>
  public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
  {
   TElXMLDOMElement Result = base.SaveToXML(Document, Formatter);
   
   TElXMLDOMElement Temp;
   Temp = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "XPath");
   // Recording the new element lets here() work for a transform that was built in code rather than
   // loaded.
   FXPathXMLElement = Temp;
   
   int NamespaceHigh = NamespaceMap.Count - 1;
   for (int J = 0; J <= NamespaceHigh; J++)
   {
    string NSName = NamespaceMap[J];
    if (NSName != null && NSName.Length > 0 && NSName != "xml")
    {
     Temp.SetAttributeNS("", "xmlns:" + NSName, NamespaceMap.get_URI(J));
    }
    
    SBUtils.__Global.ReleaseString(ref NSName);
   }
   
   // With a formatter, appending and text go through it. Otherwise the text is set and the element
   // is appended directly.
   if (Formatter != null)
    Formatter.AppendElementWithText(Result, Temp, XPath, 0);
   else
   {
    SBXMLUtils.__Global.AddTextToXMLElement(XPath, Temp);
    Result.AppendChild(Temp);
   }
   return Result;
  }
  
  public override short TransformData(byte[] Data)
  {
   ClearData();
   try
   {
    object OldDocument = FLoadedDocument;
    SBUtils.__Global.FreeAndNil(ref OldDocument);
    FLoadedDocument = (TElXMLDOMDocument)OldDocument;
    FLoadedDocument = __Global.LoadDocumentFromData(Data);
    return TransformData(FLoadedDocument.DocumentElement, null);
   }
   catch (System.Exception E)
   {
    if (SBUtils.__Global.DefaultExceptionHandler(E))
     throw;
    throw new EElXMLTransformError(725514, "Cann't apply {0} transform to binary data. ({1})", "XPath", E.Message);
   }
  }
  
  public override short TransformData(TElXMLDOMNode Node, TElXMLDOMNode Reference)
  {
   ClearData();
   short Result = 4;
   string SignXPath;
   if (Node == null)
    return Result;
   
   // Local prefixes missing from the full map are merged in before evaluation, which covers
   // prefixes added through NamespaceMap after loading.
   int NamespaceHigh = FNamespaceMap.Count - 1;
   for (int J = 0; J <= NamespaceHigh; J++)
   {
    if (!string.IsNullOrEmpty(FNamespaceMap[J]) && string.IsNullOrEmpty(FFullNamespaceMap.FindNamespace(FNamespaceMap[J])))
    {
     FFullNamespaceMap.AddNamespace(FNamespaceMap[J], FNamespaceMap.get_URI(J));
    }
   }
   
   // By XPath rules the leading // makes the union cover the whole document containing Node, not
   // just its subtree, and the user expression is tested on each node as a predicate. Example:
   // not(ancestor-or-self::ds:Signature) becomes (//. | //@* |
   // //namespace::*)[not(ancestor-or-self::ds:Signature)]. An empty expression keeps every node.
   if (XPath != null && XPath.Length > 0)
    SignXPath = "(//. | //@* | //namespace::*)[" + XPath + "]";
   else
    SignXPath = "(//. | //@* | //namespace::*)";
   
   TElXMLNodeSet SelectedNodes = __Global.SelectNodes(Node, SignXPath, FFullNamespaceMap, HandleCustomFunction);
   // Deleting while walking backwards keeps the indexes still to be visited valid. Elements named
   // by a single space are placeholder roots from other transforms, such as the
   // enveloped-signature list root.
   for (int K = SelectedNodes.Count - 1; K >= 0; K--)
   {
    TElXMLDOMNode Selected = SelectedNodes[K];
    if (Selected is TElXMLDOMDocument || Selected is TElXMLDOMDocumentType || (Selected is TElXMLDOMElement && Selected.NodeName == " "))
     SelectedNodes.Delete(K);
   }
   
   TElXMLDOMNode[] NodeRefs = new TElXMLDOMNode[SelectedNodes.Count];
   int SelectedHigh = SelectedNodes.Count - 1;
   for (int K = 0; K <= SelectedHigh; K++)
   {
    // Only Node itself takes the caller's reference. Every other selected node is paired with its
    // own parent.
    if (SelectedNodes[K] == Node && Reference != null)
     NodeRefs[K] = Reference;
    else
     NodeRefs[K] = SelectedNodes[K].ParentNode;
   }
   
   // The node set is freed right after its contents are copied into the output lists.
   __Global.ConvertNodesToList(SelectedNodes, NodeRefs, ref FTransformedNodes, ref FReferenceNodes);
   object NodeSetObject = SelectedNodes;
   SBUtils.__Global.FreeAndNil(ref NodeSetObject);
   SelectedNodes = (TElXMLNodeSet)NodeSetObject;
   return Result;
  }
  
  public override short TransformData(TElXMLDOMNodeList Nodes, TElXMLDOMNode[] Reference)
  {
   ClearData();
   short Result = 4;
   TElXMLNodeSet ResultNodeSet;
   string SignXPath;
   int OldLen;
   object Temp;
   // A null list returns 4 with no output set. An empty list still runs the conversion and yields
   // empty outputs.
   if (Nodes == null)
   {
    return Result;
   }
   
   int NamespaceHigh = FNamespaceMap.Count - 1;
   for (int J = 0; J <= NamespaceHigh; J++)
   {
    if (!string.IsNullOrEmpty(FNamespaceMap[J]) && string.IsNullOrEmpty(FFullNamespaceMap.FindNamespace(FNamespaceMap[J])))
    {
     FFullNamespaceMap.AddNamespace(FNamespaceMap[J], FNamespaceMap.get_URI(J));
    }
   }
   
   if (XPath != null && XPath.Length > 0)
    SignXPath = "(//. | //@* | //namespace::*)[" + XPath + "]";
   else
    SignXPath = "(//. | //@* | //namespace::*)";
   
   TElXMLNodeSet SelectedNodes = new TElXMLNodeSet(false);
   TElXMLDOMNode[] NodeRefs = new TElXMLDOMNode[0];
   try
   {
    int NodesHigh = Nodes.Length - 1;
    for (int J = 0; J <= NodesHigh; J++)
    {
     ResultNodeSet = __Global.SelectNodes(Nodes[J], SignXPath, FFullNamespaceMap, HandleCustomFunction);
     if (ResultNodeSet == null)
     {
      continue;
     }
     
     // Besides dropping document, doctype and placeholder nodes, this drops nodes already kept
     // from earlier inputs, so each node appears at most once in the combined output.
     for (int K = ResultNodeSet.Count - 1; K >= 0; K--)
     {
      TElXMLDOMNode Selected = ResultNodeSet[K];
      if (SelectedNodes.HasNode(Selected) || Selected is TElXMLDOMDocument || Selected is TElXMLDOMDocumentType || (Selected is TElXMLDOMElement && Selected.NodeName == " "))
      {
       ResultNodeSet.Delete(K);
      }
     }
     
     // NodeRefs grows by the count kept in this pass, and its new slots start at OldLen. Example:
     // if the first input keeps 3 nodes and the second keeps 5 after 2 duplicates are removed, the
     // length goes 0, 3, then 8.
     OldLen = NodeRefs != null ? ((Array)(NodeRefs)).Length : 0;
     Temp = NodeRefs;
     SBUtils.__Global.SetLength(ref Temp, OldLen + ResultNodeSet.Count);
     NodeRefs = (TElXMLDOMNode[])Temp;
     
     int ResultHigh = ResultNodeSet.Count - 1;
     for (int K = 0; K <= ResultHigh; K++)
     {
      bool IsFound = false;
      TElXMLDOMNode Node = ResultNodeSet[K];
      SelectedNodes.Add(Node);
      int FoundIndex = -1;
      int SourceHigh = Nodes.Length - 1;
      // A selected node that is itself one of the inputs takes the caller's reference at that
      // input's index. All other nodes take their parent.
      for (int O = 0; O <= SourceHigh; O++)
      {
       if (Node == Nodes[O])
       {
        FoundIndex = O;
        IsFound = true;
        break;
       }
      }
      
      if (IsFound && Reference != null)
       NodeRefs[OldLen + K] = Reference[FoundIndex];
      else
       NodeRefs[OldLen + K] = Node.ParentNode;
     }
     
     Temp = ResultNodeSet;
     SBUtils.__Global.FreeAndNil(ref Temp);
     ResultNodeSet = (TElXMLNodeSet)Temp;
    }
    __Global.ConvertNodesToList(SelectedNodes, NodeRefs, ref FTransformedNodes, ref FReferenceNodes);
    Temp = SelectedNodes;
    SBUtils.__Global.FreeAndNil(ref Temp);
    SelectedNodes = (TElXMLNodeSet)Temp;
   }
   finally
   {
    // The expression string and the reference array are released even when selection throws.
    SBUtils.__Global.ReleaseString(ref SignXPath);
    Temp = NodeRefs;
    SBUtils.__Global.SetLength(ref Temp, 0);
    NodeRefs = (TElXMLDOMNode[])Temp;
    NodeRefs = null;
   }
   return Result;
  }
  public TElXMLNamespaceMap NamespaceMap
  {
   get
   {
    return FNamespaceMap;
   }
  }
  
  public string XPath
  {
   get
   {
    return FXPath;
   }
   set
   {
    FXPath = value;
   }
  }
  
  public override TElXMLTransform.MetaClass GetMetaClass()
  {
   return TElXMLXPathTransform.MetaClass.fInstance;
  }
  
  public new class MetaClass : TElXMLTransform.MetaClass
  {
   internal static readonly TElXMLXPathTransform.MetaClass fInstance;
   public MetaClass()
   {
   }
   
   new public static TElXMLXPathTransform.MetaClass Instance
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
     return typeof(TElXMLXPathTransform);
    }
   }
   
   static MetaClass()
   {
    fInstance = new TElXMLXPathTransform.MetaClass();
   }
   
   public override object @new()
   {
    return new TElXMLXPathTransform();
   }
   
   /// <summary>
   /// Both answers come from the shared xmlXPath definition, so the default URI and the accepted
   /// URIs are governed by the same source.
   /// </summary>
   public override string GetDefaultTransformAlgorithmURI()
   {
    return SBXMLDefs.__Global.xmlXPath.DefaultVersion;
   }
   
   public override bool IsTransformAlgorithmSupported(string Algorithm)
   {
    return SBXMLDefs.__Global.xmlXPath.IsEqual(Algorithm);
   }
  }
 }
 
 /// <summary>
 /// Holds one filter expression with its own prefixes, a filter code that starts at 1, and an
 /// element. Destroy frees the map and drops the element without freeing it.
 /// </summary>
 internal class TElXMLXPathFilterItem : TSBDisposableBase
 {
  protected internal TElXMLNamespaceMap FNamespaceMap;
  protected internal string FXPath;
  protected internal short FFilter;
  protected internal TElXMLDOMElement FXMLElement;
  /// <summary>
  /// Prefixes are copied entry by entry into the clone's own map, while the element reference is
  /// shared.
  /// </summary>
  protected internal TElXMLXPathFilterItem Clone()
  {
   TElXMLXPathFilterItem Result = new TElXMLXPathFilterItem();
   Result.FXPath = FXPath;
   Result.FXMLElement = FXMLElement;
   Result.FFilter = FFilter;
   int NamespaceHigh = NamespaceMap.Count - 1;
   for (int J = 0; J <= NamespaceHigh; J++)
   {
    Result.NamespaceMap.AddNamespace(NamespaceMap[J], NamespaceMap.get_URI(J));
   }
   
   return Result;
  }
  
  public TElXMLXPathFilterItem() : base()
  {
   FNamespaceMap = new TElXMLNamespaceMap();
   FXPath = SBXMLDefs.__Global.EmptyXMLString;
   FXMLElement = null;
   FFilter = 1;
  }
  
  public override void Destroy()
  {
   object OldMap = FNamespaceMap;
   SBUtils.__Global.FreeAndNil(ref OldMap);
   FNamespaceMap = (TElXMLNamespaceMap)OldMap;
   SBUtils.__Global.ReleaseString(ref FXPath);
   
   FXMLElement = null;
   base.Destroy();
  }
  
  public short Filter
  {
   get
   {
    return FFilter;
   }
   set
   {
    FFilter = value;
   }
  }
  
  public TElXMLNamespaceMap NamespaceMap
  {
   get
   {
    return FNamespaceMap;
   }
  }
  
  public string XPath
  {
   get
   {
    return FXPath;
   }
   set
   {
    FXPath = value;
   }
  }
  
  public TElXMLDOMElement XMLElement
  {
   get
   {
    return FXMLElement;
   }
   set
   {
    FXMLElement = value;
   }
  }
 }
}
