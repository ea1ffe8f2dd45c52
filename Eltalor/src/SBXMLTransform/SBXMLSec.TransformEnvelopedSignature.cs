/*
 * Implements the enveloped-signature transform, which outputs deep copies of its input nodes with
 * ds:Signature elements removed. Byte input is parsed into a kept document and handed to the
 * single-node overload. A node whose parent is the document is widened to all of the document's
 * children. Node lists are copied under a placeholder element whose name is a single space.
 * TransformNode makes a plain deep clone when NodeIsSignatureSub finds no removable signature, and
 * otherwise uses CopyTransformNode to rebuild the tree without it. StrictMode, seeded from a
 * global default reached through the nested MetaClass, limits removal to the signature that
 * encloses FXMLElement.
 */
using System;
using System.Security.Cryptography;

using SBStrUtils;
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
 internal class TElXMLEnvelopedSignatureTransform : TElXMLTransform
 {
  /// <summary>
  /// When true, a ds:Signature is removed only if it is FXMLElement or one of its ancestors. When
  /// false, every ds:Signature met while copying is dropped.
  /// </summary>
  protected internal bool FStrictMode;
  /// <summary>
  /// Carries over the algorithm URI, the element (assigned through the XMLElement property) and
  /// strict mode. Loaded documents and earlier results are not copied.
  /// </summary>
  protected internal override TElXMLTransform Clone()
  {
   TElXMLTransform Result = new TElXMLEnvelopedSignatureTransform();
   Result.FTransformAlgorithmURI = FTransformAlgorithmURI;
   Result.XMLElement = FXMLElement;
   ((Result as TElXMLEnvelopedSignatureTransform)).FStrictMode = FStrictMode;
   return Result;
  }
  
  /// <summary>
  /// Merges only with another enveloped-signature transform. Removing signatures twice leaves the
  /// same tree as removing them once.
  /// </summary>
  protected internal override bool ConcatTransforms(TElXMLTransform Transform)
  {
   bool Result;
   if (Transform is TElXMLEnvelopedSignatureTransform)
    Result = true;
   else
    Result = false;
   return Result;
  }
  
  public TElXMLEnvelopedSignatureTransform() : base()
  {
   FTransformProperties = new TElSet(new object[]{(short)1, (short)2});
   FStrictMode = __Global.DefaultEnvelopedSignatureTransformStrictMode;
  }
  
  public static string GetDefaultTransformAlgorithmURI()
  {
   return ((TElXMLEnvelopedSignatureTransform.MetaClass)TElXMLEnvelopedSignatureTransform.MetaClass.Instance).GetDefaultTransformAlgorithmURI();
  }
  
  public static bool IsTransformAlgorithmSupported(string Algorithm)
  {
   return ((TElXMLEnvelopedSignatureTransform.MetaClass)TElXMLEnvelopedSignatureTransform.MetaClass.Instance).IsTransformAlgorithmSupported(Algorithm);
  }
  
  public static bool GetDefaultStrictMode()
  {
   return ((TElXMLEnvelopedSignatureTransform.MetaClass)TElXMLEnvelopedSignatureTransform.MetaClass.Instance).GetDefaultStrictMode();
  }
  
  public static void SetDefaultStrictMode(bool Value)
  {
   ((TElXMLEnvelopedSignatureTransform.MetaClass)TElXMLEnvelopedSignatureTransform.MetaClass.Instance).SetDefaultStrictMode(Value);
  }
  
 
  public override short TransformData(byte[] Data)
  {
   ClearData();
   try
   {
    // Frees any document loaded by an earlier call before parsing the new one. The parsed document
    // stays in FLoadedDocument so it outlives this call.
    object OldDocument = FLoadedDocument;
    SBUtils.__Global.FreeAndNil(ref OldDocument);
    FLoadedDocument = (TElXMLDOMDocument)OldDocument;
    FLoadedDocument = __Global.LoadDocumentFromData(Data);
    return TransformData(FLoadedDocument.DocumentElement, null);
   }
   catch (System.Exception E)
   {
    // If the global handler returns true, the original exception propagates unchanged. Otherwise
    // it is wrapped with the transform name and the inner message.
    if (SBUtils.__Global.DefaultExceptionHandler(E))
     throw;
    throw new EElXMLTransformError(725514, "Cann't apply {0} transform to binary data. ({1})", "Enveloped Signature", E.Message);
   }
  }
  
  public override short TransformData(TElXMLDOMNode Node, TElXMLDOMNode Reference)
  {
   ClearData();
   // The result code is 2 for single-node output, including the null-node case that produces
   // nothing. The widened branch below returns the list overload's 4 instead.
   short Result = 2;
   if (Node == null)
    return Result;
   // With no explicit reference, a document element is widened to every child of the document, so
   // comments or processing instructions beside the root are copied too.
   if (Reference == null && Node.ParentNode != null && Node.ParentNode.NodeType == 9)
   {
    Result = TransformData(Node.ParentNode.ChildNodes, null);
   }
   else
   {
    FTransformedNode = TransformNode(Node);
    if (Reference != null)
     FReferenceNode = Reference;
    else
     FReferenceNode = Node.ParentNode;
   }
   return Result;
  }
  
  public override short TransformData(TElXMLDOMNodeList Nodes, TElXMLDOMNode[] Reference)
  {
   ClearData();
   short Result = 4;
   int I;
   if (Nodes == null || Nodes.Length <= 0)
    return Result;
   // The copies are collected under a placeholder element named by a single space. The XPath
   // transform deletes elements with that name from its selections.
   TElXMLDOMNode FakeRootNode = Nodes[0].OwnerDocument.CreateElement(" ");
   FTransformedNodes = new TElXMLDOMNodeList(FakeRootNode, true);
   // Slots are indexed by input position. An input whose copy is null, such as a removed
   // signature, keeps a null slot.
   FReferenceNodes = new TElXMLDOMNode[Nodes.Length];
   for (I = 0 ; I < Nodes.Length; I++)
   {
    TElXMLDOMNode Node = TransformNode(Nodes[I]);
    if (Node != null)
    {
     FakeRootNode.AppendChild(Node);
     if (Reference != null && ((Array)(Reference)).Length > 0)
      FReferenceNodes[I] = Reference[I];
     else
      FReferenceNodes[I] = Nodes[I].ParentNode;
    }
   }
   return Result;
  }
  
  public TElXMLDOMNode TransformNode(TElXMLDOMNode Node)
  {
   TElXMLDOMNode Result;
   if (Node == null)
   {
    Result = null;
    return Result;
   }
   // Non-elements and subtrees without a removable signature take the whole-tree clone. For an
   // element that is itself a removed signature, CopyTransformNode returns null.
   if (!(Node is TElXMLDOMElement) || !NodeIsSignatureSub(Node as TElXMLDOMElement))
   {
    Result = Node.CloneNode(true);
   }
   else
    Result = CopyTransformNode(Node as TElXMLDOMElement);
   return Result;
  }
  
  public bool StrictMode
  {
   get
   {
    return FStrictMode;
   }
   set
   {
    FStrictMode = value;
   }
  }
  
  public override TElXMLTransform.MetaClass GetMetaClass()
  {
   return TElXMLEnvelopedSignatureTransform.MetaClass.fInstance;
  }
  
  /// <summary>
  /// Climbs from FXMLElement through ParentNode and returns true when Element is FXMLElement or one
  /// of its ancestors; a null FXMLElement gives false. Example: for a Transform inside
  /// Signature/SignedInfo/Reference/Transforms, that enclosing Signature matches and a sibling
  /// Signature does not.
  /// </summary>
  private bool NodeIsAboveXMLElement(TElXMLDOMElement Element)
  {
   bool Result = false;
   TElXMLDOMNode Node;
   Node = FXMLElement;
   while (true)
   {
    if (Node == null)
     break;
    
    if (Element == Node)
    {
     Result = true;
     break;
    }
    
    Node = Node.ParentNode;
   }
   return Result;
  }
  
  /// <summary>
  /// Searches depth first and stops at the first hit. A ds:Signature that fails the strict test
  /// returns false, and its children are not searched.
  /// </summary>
  private bool NodeIsSignatureSub(TElXMLDOMElement Element)
  {
   bool Result = false;
   TElXMLDOMNode Node;
   if (Element == null)
    return Result;
   
   if (Element.LocalName == "Signature" && Element.NamespaceURI == "http://www.w3.org/2000/09/xmldsig#")
   {
    if (FStrictMode)
     Result = NodeIsAboveXMLElement(Element);
    else
     Result = true;
   }
   else
   {
    Node = Element.FirstChild;
    while (true)
    {
     if (!(Node != null && !Result))
      break;
     
     if (Node is TElXMLDOMElement)
      Result = NodeIsSignatureSub(Node as TElXMLDOMElement);
     Node = Node.NextSibling;
    }
   }
   return Result;
  }
  
  /// <summary>
  /// Returns null for a removable ds:Signature so the caller leaves it out. Any other element is
  /// shallow-cloned and its children are rebuilt: element children by recursion, and text, comments
  /// and other nodes by deep clone.
  /// </summary>
  private TElXMLDOMElement CopyTransformNode(TElXMLDOMElement Element)
  {
   TElXMLDOMElement Result = null;
   TElXMLDOMNode Node;
   TElXMLDOMElement ResNode;
   if (Element == null)
    return Result;
   
   if (Element.LocalName == "Signature" && Element.NamespaceURI == "http://www.w3.org/2000/09/xmldsig#")
   {
    if (FStrictMode ? NodeIsAboveXMLElement(Element) : true)
     return Result;
    
   }
   
   Result = Element.CloneNode(false) as TElXMLDOMElement;
   
   Node = Element.FirstChild;
   while (true)
   {
    if (Node == null)
     break;
    
    if (Node is TElXMLDOMElement)
    {
     ResNode = CopyTransformNode(Node as TElXMLDOMElement);
     
     if (ResNode != null)
      Result.AppendChild(ResNode, true);
    }
    else
     Result.AppendChild(Node.CloneNode(true));
    
    Node = Node.NextSibling;
   }
   return Result;
  }
  
  public new class MetaClass : TElXMLTransform.MetaClass
  {
   internal static readonly TElXMLEnvelopedSignatureTransform.MetaClass fInstance;
   
   public MetaClass()
   {
   }
   
   new public static TElXMLEnvelopedSignatureTransform.MetaClass Instance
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
     return typeof(TElXMLEnvelopedSignatureTransform);
    }
   }
   
   static MetaClass()
   {
    fInstance = new TElXMLEnvelopedSignatureTransform.MetaClass();
   }
   
   public override object @new()
   {
    return new TElXMLEnvelopedSignatureTransform();
   }
   
   public override string GetDefaultTransformAlgorithmURI()
   {
    return "http://www.w3.org/2000/09/xmldsig#enveloped-signature";
   }
   
   public override bool IsTransformAlgorithmSupported(string Algorithm)
   {
    return (Algorithm == "http://www.w3.org/2000/09/xmldsig#enveloped-signature");
   }
   
   /// <summary>
   /// Reads and writes the process-wide default that each new instance copies in its constructor.
   /// Existing instances keep their own StrictMode.
   /// </summary>
   public virtual bool GetDefaultStrictMode()
   {
    return __Global.DefaultEnvelopedSignatureTransformStrictMode;
   }
   
   public virtual void SetDefaultStrictMode(bool Value)
   {
    __Global.DefaultEnvelopedSignatureTransformStrictMode = Value;
   }
  }
 }
}
