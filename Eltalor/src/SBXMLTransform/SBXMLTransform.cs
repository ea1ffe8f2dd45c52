/*
 * Keeps the registry of XML transform classes and the helpers that move between DOM nodes and
 * bytes. Initialize registers the built-in transform classes once. Registering, removing and
 * looking up classes by algorithm URI share one list, guarded by a reader/writer synchronizer. The
 * other helpers parse bytes into a document, select nodes with XPath, and gather selected nodes as
 * copies under a placeholder root, each paired with a reference node. They also serialize one node
 * or a list of nodes in canonical form as UTF-8.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using System.IO;
using SBConstants;
using SBUtils;
using SBTypes;
using SBStrUtils;
using SBMD5;
using SBSHA1;
using SBRandom;
using SBMessages;
using SBXMLDefs;
using SBXMLCore;
using SBX509;
using SBSharedResource;
using SBXMLUtils;
using SBXMLPath;
using SBXMLC14N;
using SBXMLEnc;
using SBBase64;
using static SBUtils.__Global;
using static SBStrUtils.__Global;
using static SBXMLCore.__Global;
using static SBXMLDefs.__Global;

namespace SBXMLTransform
{
	internal class __Global
	{

		/// <summary>
		/// These constants are distinct powers of two, so each can be combined as a bit flag.
		/// </summary>
		public const short tdtBinary = 1;
		public const short tdtNode = 2;
		public const short tdtNodes = 4;
		public const short xfIntersect = 1;
		public const short xfSubtract = 2;
		public const short xfUnion = 4;
		public const short tpConcatenate = 1;
		public const short tpC14NCommutative = 2;
		public const string SFXMLCantApplyTransformToBinary = "Cann't apply {0} transform to binary data. ({1})";
		internal const string SXMLFailedBase64Transform = "Transform from Base64 failed.";
		internal const string SXMLUnsupportedTransform = "Unsupported transform.";
		internal const string SXMLBadTransformAlgorithm = "Bad transform algorithm.";
		internal const string SXMLBadCanonicalizationMethod = "Bad canonicalization method.";
		internal const string SXMLTransformAlreadyRegistered = "Transform already registered.";
		internal static bool DefaultEnvelopedSignatureTransformStrictMode = false;
		internal const char SXMLPrefixListSeparator = ' ';
		/// <summary>
		/// The same single space is used as the placeholder root element name in NodeToNodeList and
		/// ConvertNodesToList.
		/// </summary>
		internal const char DefaultNodeListRootName = ' ';
		/// <summary>
		/// Registered transform class references, searched in order; reads take the synchronizer's
		/// read lock and changes take its write lock.
		/// </summary>
		internal static System.Collections.ArrayList KnownTransformClasses = new System.Collections.ArrayList();
		internal static TElSharedResource KnownTransformClassesSynchronizer = new TElSharedResource();
		internal static bool Initialized = false;
		
		public static void Initialize()
		{
			if (!Initialized)
			{
				// The flag is set before registering because RegisterTransformClass calls
				// Initialize whenever the flag is false; setting it afterwards would recurse.
				Initialized = true;
				RegisterTransformClass(TElXMLNullTransform.MetaClass.Instance);
				RegisterTransformClass(TElXMLBase64Transform.MetaClass.Instance);
				RegisterTransformClass(TElXMLC14NTransform.MetaClass.Instance);
				RegisterTransformClass(TElXMLEnvelopedSignatureTransform.MetaClass.Instance);
				RegisterTransformClass(TElXMLXPathTransform.MetaClass.Instance);
				RegisterTransformClass(TElXMLXPathFilter2Transform.MetaClass.Instance);
				RegisterTransformClass(SBXMLEnc.TElXMLDecryptionTransform.MetaClass.Instance);
				RegisterTransformClass(SBXMLEnc.TElXMLBinaryDecryptionTransform.MetaClass.Instance);
			}
		}

		/// <summary>
		/// Returns a new, empty document for null or zero-length data. When parsing fails, the
		/// document is freed and the error rethrown. The stream is freed in every case.
		/// </summary>
		public static TElXMLDOMDocument LoadDocumentFromData(byte[] Data)
		{
			TElXMLDOMDocument Result = new TElXMLDOMDocument();
			if ((Data == null) ? true : (Data.Length == 0))
			{
				return Result;
			}

			System.IO.MemoryStream SourceStream = null;
			object Temp;
			try {
				SourceStream = new System.IO.MemoryStream();
                SourceStream.Write(Data, 0, (Data).Length);
				// After Write the position is at the end of the stream, so it is rewound or
				// LoadFromStream would read nothing.
				SourceStream.Position = 0;
				Result.LoadFromStream(SourceStream);
			}
			catch (Exception E) {
				
				Temp = Result;
				FreeAndNil(ref Temp);
				Result = (TElXMLDOMDocument)Temp;
				throw;
			}
			finally
			{
				Temp = SourceStream;
				FreeAndNil(ref Temp);
				SourceStream = (System.IO.MemoryStream)Temp;
			}

			return Result;
		}
		
		/// <summary>
		/// Creates a placeholder element in the node's document, builds the list on it, and then
		/// appends Node under that placeholder.
		/// </summary>
		public static TElXMLDOMNodeList NodeToNodeList(TElXMLDOMNode Node)
		{
			TElXMLDOMNode Root = Node.OwnerDocument.CreateElement(" ");
			TElXMLDOMNodeList Result = new TElXMLDOMNodeList(Root, true);
			Root.AppendChild(Node);
			return Result;
		}
		
		public static void RegisterTransformClass(TElXMLTransform.MetaClass TransformClass)
		{
			if (!Initialized)
			{
				Initialize();
			}
				
			// The duplicate check goes through FindTransformClass, so a class is rejected when any
			// registered class already supports its default algorithm URI.
			if (FindTransformClass(TransformClass.GetDefaultTransformAlgorithmURI()) != null)
			{
				throw new EElXMLTransformError(725509, SXMLTransformAlreadyRegistered);
			}
				
			KnownTransformClassesSynchronizer.WaitToWrite();
			try {
				KnownTransformClasses.Add(TransformClass);
			}
			finally {
				KnownTransformClassesSynchronizer.Done();
			};
		}

		/// <summary>
		/// Removes only the first class whose default algorithm URI matches; nothing happens when
		/// none matches or the registry is gone.
		/// </summary>
		public static void UnregisterTransformClass(TElXMLTransform.MetaClass TransformClass)
		{
			if ((KnownTransformClasses == null) || (KnownTransformClassesSynchronizer == null))
			{
				return;
			}

			KnownTransformClassesSynchronizer.WaitToWrite();
			string Algorithm = default(string);
			try {
				Algorithm = TransformClass.GetDefaultTransformAlgorithmURI();
				int Last = KnownTransformClasses.Count - 1;
				for (int i = 0; i <= Last; i++)
				{
					if ((KnownTransformClasses[i] as TElXMLTransform.MetaClass).GetDefaultTransformAlgorithmURI() == Algorithm)
					{
						KnownTransformClasses.RemoveAt(i);
						break;
					}

				}
			}
			finally {
				KnownTransformClassesSynchronizer.Done();
				ReleaseString(ref Algorithm);
			};
		}
		
		/// <summary>
		/// The first registered class that reports support for Algorithm wins, so registration
		/// order decides between overlapping classes; returns null when none matches.
		/// </summary>
		public static TElXMLTransform.MetaClass FindTransformClass(string Algorithm)
		{
			TElXMLTransform.MetaClass Result = null;
			KnownTransformClassesSynchronizer.WaitToRead();
			try {
				int Last = KnownTransformClasses.Count - 1;
				for (int i = 0; i <= Last; i++)
				{
					if ((KnownTransformClasses[i] as TElXMLTransform.MetaClass).IsTransformAlgorithmSupported(Algorithm))
					{
						Result = (KnownTransformClasses[i] as TElXMLTransform.MetaClass);
						break;
					}
				}
			}
			finally {
				KnownTransformClassesSynchronizer.Done();
			};
			return Result;
		}
		
		/// <summary>
		/// Returns an empty array for a null node; otherwise returns the node's canonical form as
		/// UTF-8. The two exclusive methods get an explicit empty prefix list, and other methods
		/// give elements the ReferenceNode.
		/// </summary>
		internal static byte[] TransformNodeToData(TElXMLDOMNode Node, TElXMLDOMNode ReferenceNode, short CanonicalizationMethod)
		{
			string tmpStr = default(string);
			byte[] Result = default(byte[]);
			if (Node != null)
			{
				try {
					if ((CanonicalizationMethod != xcmExclCanon) && (CanonicalizationMethod != xcmExclCanonComment))
					{
						if (Node is TElXMLDOMElement)
						{
							tmpStr = (Node as TElXMLDOMElement).GetOuterXMLCanonical(CanonicalizationMethod, ReferenceNode);
						}
						else
						{
							tmpStr = Node.GetOuterXMLCanonical(CanonicalizationMethod);
						}

					}
					else
					{
						tmpStr = Node.GetOuterXMLCanonical(CanonicalizationMethod, "");
					}

					Result = StrToUTF8(tmpStr);
				}
				finally {
					ReleaseString(ref tmpStr);
				};

			}
			else
			{
				SetLength(ref Result, 0);
			}
				
			return Result;
		}
		
		internal static TElXMLNodeSet SelectNodes(TElXMLDOMNode Node, string XPath, TElXMLNamespaceMap NSMap, TSBXPathCustomFunctionEvent CustomFunction)
		{
			TElXMLNodeSet Result;
			TElXPath XPathObj = new TElXPath();
			try {
				Result = new TElXMLNodeSet(false);
				// When the empty prefix maps to a non-empty namespace, it is re-added with an
				// empty one before the query runs. This changes the caller's NSMap.
				string ns = NSMap.FindNamespace("");
				if ((ns != null ? ns.Length : 0) > 0)
				{
					NSMap.AddNamespace("", "");
				}
					
				XPathObj.OnCustomFunction += CustomFunction;
				XPathObj.ProcessQuery(XPath, Result, Node, NSMap, null);
			}
			finally {
				object Temp = XPathObj;
				FreeAndNil(ref Temp);
				XPathObj = (TElXPath)Temp;
			};
			return Result;
		}
		
		/// <summary>
		/// Appends the top-level nodes of Nodes to NodeList, adding one reference node for each.
		/// Attributes, and nodes whose parent is also in the set, are skipped; a kept node is
		/// copied together with its descendants that are in the set. The reference node comes from
		/// ReferenceNodes[i] when given, otherwise from the node's original parent. For example,
		/// with 2 existing references and 3 nodes where one is a child of another, the array grows
		/// to 5 and is trimmed to 4.
		/// </summary>
		internal static void ConvertNodesToList(TElXMLNodeSet Nodes, TElXMLDOMNode[] ReferenceNodes, ref TElXMLDOMNodeList NodeList, ref TElXMLDOMNode[] ReferenceNodeList)
		{
			if ((Nodes != null) && (Nodes.Count > 0))
			{
				int Count;
				Count = ((ReferenceNodeList != null) ? ReferenceNodeList.Length : 0);
				if (Count == 0)
				{
					ReferenceNodeList = new TElXMLDOMNode[Nodes.Count];
				}
				else
				{
					object GrownList = null;
					GrownList = ReferenceNodeList;
					SetLength(ref GrownList, Count + Nodes.Count);
				    ReferenceNodeList = ((TElXMLDOMNode[])GrownList);
				}

				TElXMLDOMNode Root;
				if (NodeList != null)
				{
					// An existing NodeList is extended under the parent of its first item, so it
					// must not be empty.
					Root = NodeList[0].ParentNode;
				}
				else
				{
					Root = Nodes[0].OwnerDocument.CreateElement(" ");
					NodeList = new TElXMLDOMNodeList(Root, true);
				}

				int Last = Nodes.Count - 1;
				for (int i = 0; i <= Last; i++)
				{
					TElXMLDOMNode Node = Nodes[i];
					if ((!(Node is TElXMLDOMAttr)) && !Nodes.HasNode(Node.ParentNode))
					{
						if (ReferenceNodes != null)
						{
							ReferenceNodeList[Count] = ReferenceNodes[i];
						}
						else
						{
							ReferenceNodeList[Count] = Node.ParentNode;
						}

						Count++;
						Root.AppendChild(EvalNode(Node, Nodes));
					}
				}

				object TrimmedList = null;
				TrimmedList = ReferenceNodeList;
				SetLength(ref TrimmedList, Count);
			    ReferenceNodeList = ((TElXMLDOMNode[])TrimmedList);
			}
		}

		/// <summary>
		/// Concatenates the canonical forms of the list into one UTF-8 array. Elements are
		/// serialized with InclNSPrefixList under the exclusive methods and with their reference
		/// node otherwise. When the reference is the document and the list holds more than one
		/// node, null is passed instead of the reference node.
		/// </summary>
		internal static byte[] TransformNodesToData(TElXMLDOMNodeList Nodes, TElXMLDOMNode[] ReferenceNodes, short aMethod, string InclNSPrefixList)
		{
			string str = null;
			string tstr = "";
			try {
				if (Nodes != null)
				{
					bool NonEmpty = false;
					int Last = Nodes.Length - 1;
					for (int i = 0; i <= Last; i++)
					{
						TElXMLDOMNode Node = Nodes[i];
						if (Node is TElXMLDOMElement)
						{
							if ((aMethod != xcmExclCanon) && (aMethod != xcmExclCanonComment))
							{
								if (ReferenceNodes != null)
								{
									if (((ReferenceNodes)[i] is TElXMLDOMDocument) && Nodes.Length > 1)
									{
										tstr = tstr + (Node as TElXMLDOMElement).GetOuterXMLCanonical(aMethod, null);
									}
									else
									{
										tstr = tstr + (Node as TElXMLDOMElement).GetOuterXMLCanonical(aMethod, ReferenceNodes[i]);
									}

								}
								else
								{
									tstr = tstr + Node.GetOuterXMLCanonical(aMethod);
								}

							}
							else
							{
								tstr = tstr + Node.GetOuterXMLCanonical(aMethod, InclNSPrefixList);
							}

							NonEmpty = true;
						}
						else
						{
							// Under any method other than xcmNone, text nodes whose reference is
							// the document are skipped.
							if (!((aMethod != xcmNone) && (ReferenceNodes != null) && (ReferenceNodes[i] is TElXMLDOMDocument) && (Node.NodeType == TEXT_NODE)))
							{
								str = Node.GetOuterXMLCanonical(aMethod);
							    string s = str;
							    // Document-level comments and processing instructions get a
							    // newline: before them once an element has been written, after
							    // them otherwise. For comment, root, comment this gives
							    // "c1\n<root/>\nc2".
							    if ((s != null ? s.Length : 0) > 0 && (aMethod != xcmNone) && (ReferenceNodes != null) && (ReferenceNodes[i] is TElXMLDOMDocument) && ((Node.NodeType == COMMENT_NODE) || (Node.NodeType == PROCESSING_INSTRUCTION_NODE)))
							    {
							        if (NonEmpty)
							        {
							            str = "\n" + str;
							        }
							        else
							        {
							            str = str + "\n";
							        }
							    }

							    tstr = tstr + str;
							}
						}

					}
				}

				return StrToUTF8(tstr);
			}
			finally {
				ReleaseString(ref tstr);
				ReleaseString(ref str);
				
			};
        }

        /// <summary>
        /// Makes a shallow copy of Node and recursively adds copies of those children that are in
        /// Nodes. A child outside the set is dropped with its whole subtree, even when its
        /// descendants are in the set.
        /// </summary>
        private static TElXMLDOMNode EvalNode(TElXMLDOMNode Node, TElXMLNodeSet Nodes)
        {
            TElXMLDOMNode Result;
            Result = Node.CloneNode(false);
            TElXMLDOMNode I = Node.FirstChild;
            while (I != null)
            {
                if (Nodes.HasNode(I))
                {
                    TElXMLDOMNode C = EvalNode(I, Nodes);
                    Result.AppendChild(C, true);
                }

                I = I.NextSibling;
            }

            return Result;
        }
    }

	internal class Unit : __Global
	{
	}
}
