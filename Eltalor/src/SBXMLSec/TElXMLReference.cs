/*
 * Represents a Reference element in the xmldsig namespace: it holds a digest method code, digest
 * value, optional digest parameters, identifying attributes, a transform chain and one of several
 * data sources (bytes, a node, a node set or a stream). LoadFromXML and SaveToXML convert between
 * this state and XML. The UpdateDigestValue overloads pass the chosen source through the transform
 * chain in ProcessData and hash the result. TElXMLReferenceList owns and frees the references it
 * holds. TElXMLGOSTR3411Parameters carries one text parameter that is turned into a provider
 * parameter set for hashing.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime;
using System.Runtime.CompilerServices;

using SBUtils;
using SBXMLCore;
using SBXMLDefs;
using SBXMLTransform;
using SBXMLUtils;
using SBCryptoProv;
using SBHashFunction;

namespace SBXMLSec
{
	#pragma warning disable 1573, 1591

	/// <summary>
	/// Data source fields are checked in a fixed priority by ProcessData and IsURIResolved, so
	/// setting several of them at once means only the first in that order is hashed.
	/// </summary>
	internal class TElXMLReference : TElXMLCustomElement
	{
		protected short FDigestMethod;
    	protected byte[] FDigestValue;
    	protected TElXMLAlgorithmParameters FDigestMethodParameters;
    	protected string FID;
    	protected string FRefType;
    	protected string FURI;
    	protected byte[] FURIData;
    	protected TElXMLDOMNode FURINode;
    	protected  TElXMLNodeSet FURINodes;
    	protected Stream FURIStream;
    	protected long FURIStreamOffset;
    	protected long FURIStreamCount;
    	protected TElXMLTransformChain FTransformChain;
    	protected bool FHasURI;
		/// <summary>
		/// Marks that URIData was assigned explicitly, so an empty byte array still counts as a
		/// resolved source.
		/// </summary>
		protected bool FURIDataFlag;

		/// <summary>
		/// Routes typed references through the untyped FreeAndNil helper and writes back the
		/// result, which lets fields of any class type be freed and cleared in one call.
		/// </summary>
		private static void FreeAndNil<T>(ref T Value) where T : class
		{
			object obj = Value;
			SBUtils.__Global.FreeAndNil(ref obj);
			Value = (T)obj;
		}

    	/// <summary>
    	/// An unchanged value returns early and keeps any loaded parameters; any other value
    	/// discards the current parameters and creates fresh, empty GOST parameters only for method
    	/// code 8.
    	/// </summary>
    	protected void SetDigestMethod(short Value)
    	{
    		if (FDigestMethod == Value)
				return;

			FDigestMethod = Value;

			FreeAndNil(ref FDigestMethodParameters);

			if (FDigestMethod == 8)
				FDigestMethodParameters = new TElXMLGOSTR3411Parameters();
    	}

    	protected void SetDigestValue(byte[] Value)
    	{
			FDigestValue = SBUtils.__Global.CloneArray(Value);
    	}

    	/// <summary>
    	/// Setting URI always turns HasURI on, even for an empty string, so an empty URI attribute
    	/// is still written on save.
    	/// </summary>
    	protected void SetURI(string Value)
    	{
    		FURI = Value;
    		FHasURI = true;
    	}

    	protected void SetURIData(byte[] Value)
    	{
    		FURIData = Value;
			FURIDataFlag = true;
    	}

    	/// <summary>
    	/// Turning HasURI off also empties URI, so a later save omits the attribute entirely.
    	/// </summary>
    	protected void SetHasURI(bool Value)
    	{
    		FHasURI = Value;
    		if (!FHasURI)
    			FURI = SBXMLDefs.__Global.EmptyXMLString;
    	}

		internal void UpdateDigestValue(int Mode)
		{
			UpdateDigestValue(Mode, null, null);
		}

		/// <summary>
		/// Mode 1 digests a rebuilt copy of URINode and Mode 2 re-runs the normal digest with
		/// base64 transforms switched to OldMode; any other mode, or a case neither branch handles,
		/// returns and leaves FDigestValue unchanged.
		/// </summary>
		internal void UpdateDigestValue(int Mode, TElCustomCryptoProviderManager Manager, TElCustomCryptoProvider Prov)
		{
			byte[] FinalData = null;
			SBUtils.__Global.SetLength(ref FinalData, 0);
			try
			{
				if (Mode == 1)
				{
					TElXMLDOMElement el;
					int i, j;

					// The rebuild only happens when no byte data is set and URINode is a prefixed
					// element whose default namespace lookup gives a non-empty URI, and either a
					// URI string exists or the node is not directly under the document; otherwise
					// the method returns early.
					if ((((URIData != null) ? URIData.Length : 0) == 0) && (URINode != null) &&
						(URINode is TElXMLDOMElement) && ((URINode.Prefix != null) ? URINode.Prefix.Length : 0) > 0 &&
						(((URINode as TElXMLDOMElement).GetCurrentNSURI("") != null) ? 
						(URINode as TElXMLDOMElement).GetCurrentNSURI("").Length : 0) > 0 && 		
						(((FURI != null) ? 
						FURI.Length : 0) > 0 || !(URINode.ParentNode is TElXMLDOMDocument)))
					{
						// Builds an element with the node's local name in the namespace returned
						// for the empty prefix, so the copy carries no prefix but keeps the
						// namespace in scope.
						el = URINode.OwnerDocument.CreateElementNS((URINode as TElXMLDOMElement).
							GetCurrentNSURI(""), URINode.LocalName);
						for (i = 0, j = (URINode as TElXMLDOMElement).Attributes.Count - 1; i <= j; i++)
							el.Attributes.Add((URINode as TElXMLDOMElement).Attributes[i].
								CloneNode(true));
						TElXMLDOMNode curr = URINode.FirstChild;
						while (curr != null)
						{
							el.AppendChild(curr.CloneNode(true));
							curr = curr.NextSibling;
						}
						try
						{
							// The original parent is passed along with the copy so the transform
							// chain can use the node's real context.
							FinalData = TransformChain.TransformData(el, URINode.ParentNode, 1);
						}
						finally
						{
							FreeAndNil(ref curr);
						}
					}
					else
						return;

					// An empty transform result is treated as an error here rather than hashed.
					if (((FinalData != null) ? FinalData.Length : 0) <= 0)
						throw new EElXMLSecurityError(725506, "Transform chain returned no data");

					FDigestValue = __Global.CalculateDigest(FinalData, FDigestMethod, Manager, Prov); 
				}
				else if (Mode == 2)
				{
					bool found = false;
					int i, j;

					// Every base64 transform in the chain is switched, not just the first; if
					// there are none, no digest is recomputed.
					for (i = 0, j = FTransformChain.Count - 1; i <= j; i++)
					{
						if (FTransformChain[i] is TElXMLBase64Transform)
						{
							(FTransformChain[i] as TElXMLBase64Transform).OldMode = true;
							found = true;
						}
					}

					if (!found)
						return;

					try
					{
						UpdateDigestValue(Manager, Prov);
					}
					finally
					{
						// Restoring OldMode in the finally block puts the chain back to its normal
						// behaviour even when hashing throws.
						for (i = 0, j = FTransformChain.Count - 1; i <= j; i++)
						{
							if (FTransformChain[i] is TElXMLBase64Transform)
								(FTransformChain[i] as TElXMLBase64Transform).OldMode = false;
						}
					}
				}
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref FinalData);
			}
		}

		public void UpdateDigestValue()
		{
			UpdateDigestValue(null, null);
		}

		/// <summary>
		/// The digest parameters, if any, become provider parameters for the hash object;
		/// ProcessData feeds it and Finish yields the new digest value, after which both the hash
		/// object and the parameters are freed.
		/// </summary>
		public void UpdateDigestValue(TElCustomCryptoProviderManager Manager, TElCustomCryptoProvider Prov)
		{
			TElCPParameters PROV_Params = null;

			if (FDigestMethodParameters != null)
				PROV_Params = FDigestMethodParameters.GetCryptoProviderParameters();

			TElHashFunction Hash = new TElHashFunction(__Global.DigestMethodToHashAlgorithm(FDigestMethod), PROV_Params, Manager, Prov);
			try
			{
				ProcessData(Hash);
				FDigestValue = Hash.Finish();
			}
			finally
			{
				FreeAndNil(ref Hash);
				FreeAndNil(ref PROV_Params);
			}
		}

		/// <summary>
		/// Defaults to digest method code 1 with no parameters, empty strings and no data source.
		/// </summary>
		public TElXMLReference()
		{
			FTransformChain = new TElXMLTransformChain("");

			FDigestMethod = 1;
			SBUtils.__Global.SetLength(ref FDigestValue, 0);
			FDigestMethodParameters = null;
			FID = SBXMLDefs.__Global.EmptyXMLString;
			FURI = SBXMLDefs.__Global.EmptyXMLString;
			FRefType = SBXMLDefs.__Global.EmptyXMLString;
			SBUtils.__Global.SetLength(ref FURIData, 0);
			FURINode = null;
			FURINodes = null;
			FURIStream = null;
			FURIStreamOffset = 0;
			FURIStreamCount = 0;
			FHasURI = false;
			FURIDataFlag = false;
		}

		public override void Destroy()
		{
			FreeAndNil(ref FTransformChain);
			FreeAndNil(ref FDigestMethodParameters);
			SBUtils.__Global.ReleaseArray(ref FDigestValue);
			SBUtils.__Global.ReleaseArray(ref FURIData);
			SBUtils.__Global.ReleaseString(ref FID);
			SBUtils.__Global.ReleaseString(ref FURI);
			SBUtils.__Global.ReleaseString(ref FRefType);

			FURINode = null;
			FURINodes = null;
			FURIStream = null;

			base.Destroy();
		}

		/// <summary>
		/// Produces a new reference with its own cloned transform chain and parameters, while
		/// URINode, URINodes and URIStream are assigned by reference and so are shared with the
		/// original.
		/// </summary>
		public TElXMLReference Clone()
		{
			TElXMLReference result = new TElXMLReference();
			// The constructor already created a transform chain, which is freed before the cloned
			// chain replaces it.
			FreeAndNil(ref result.FTransformChain);

			result.FTransformChain = FTransformChain.CloneTransforms(""); //clone transform chain

			//clone other stuff
			result.FID = ID;
			result.FURI = URI;
			result.FRefType = RefType;
			result.FHasURI = HasURI;
			result.FURIDataFlag = FURIDataFlag;

			result.FDigestMethod = DigestMethod;
			result.FDigestValue = SBUtils.__Global.CloneArray(DigestValue);

			if (FDigestMethodParameters != null)
				result.FDigestMethodParameters = FDigestMethodParameters.Clone();

			result.FURIData = SBUtils.__Global.CloneArray(URIData);
			result.FURINode = (URINode as TElXMLDOMNode);
			result.FURINodes = URINodes;
			result.FURIStream = URIStream;
			result.FURIStreamOffset = URIStreamOffset;
			result.FURIStreamCount = URIStreamCount;

			return result;
		}

		/// <summary>
		/// Resets the same state as the constructor but keeps the existing transform chain object,
		/// clearing it instead of replacing it.
		/// </summary>
		public override void Clear()
		{
			base.Clear();

			FTransformChain.Clear();
			FDigestMethod = 1;
			SBUtils.__Global.SetLength(ref FDigestValue, 0);
			FreeAndNil(ref FDigestMethodParameters);
			FID = SBXMLDefs.__Global.EmptyXMLString;
			FURI = SBXMLDefs.__Global.EmptyXMLString;
			FRefType = SBXMLDefs.__Global.EmptyXMLString;
			SBUtils.__Global.SetLength(ref FURIData, 0);
			FURINode = null;
			FURINodes = null;
			FURIStream = null;
			FURIStreamOffset = 0L;
			FURIStreamCount = 0L;
			FHasURI = false;
			FURIDataFlag = false;
		}

		/// <summary>
		/// Clears first, so any failure below leaves the reference partly loaded rather than
		/// holding old values; only the local name is checked, not the namespace.
		/// </summary>
		public override void LoadFromXML(TElXMLDOMElement Element)
		{
			Clear();

			if (Element == null)
				throw new EElXMLError(725003, "No XML element available.");

			if (Element.LocalName != "Reference")
				throw new EElXMLError(725009, "Invalid XML element.");

			FXMLElement = Element;
			
			ID = Element["Id"];
			FRefType = Element["Type"];
			FURI = Element["URI"];

			// HasURI becomes true either when URI is non-empty or when the attribute exists, so
			// URI="" loads as HasURI true with an empty URI.
			FHasURI = (((FURI != null) ? FURI.Length : 0) > 0) ||
				(Element.GetAttributeNode("URI") != null);

			// A missing Transforms element is allowed and leaves the chain empty; DigestMethod and
			// DigestValue are required.
			TElXMLDOMElement el = __Global.FindChildElementSig(Element, "Transforms");
			if (el != null)
				FTransformChain.LoadFromXML(el);
            el = __Global.FindChildElementSig(Element, "DigestMethod");
            if (el == null)
                throw new EElXMLError(725010, "XML element '{0}' not found.", "Reference\\DigestMethod");
            FDigestMethod = __Global.URIToDigestMethod(el["Algorithm"]);

			if (FDigestMethod == 8)
				FDigestMethodParameters = new TElXMLGOSTR3411Parameters();

			// ParametersR3411 is looked for under DigestMethod; finding it when the method code
			// did not create GOST parameters is rejected as invalid.
			el = SBXMLUtils.__Global.FindChildElement(el, "ParametersR3411", 
				"urn:ietf:params:xml:ns:cpxmlsec", "cpxmlsec");
			if (el != null)
			{
				if (!(FDigestMethodParameters is TElXMLGOSTR3411Parameters))
					throw new EElXMLError(725009, "Invalid XML element.");

				FDigestMethodParameters.LoadFromXML(el);
			}

			el = __Global.FindChildElementSig(Element, "DigestValue");
			if (el == null)
				throw new EElXMLError(725010, "XML element '{0}' not found.", "Reference\\DigestValue");
			string s = SBXMLUtils.__Global.GetTextFromXMLElement(el);
			try
			{
				FDigestValue = SBXMLUtils.__Global.ConvertFromBase64String(s);
			}
			finally
			{
				SBUtils.__Global.ReleaseString(ref s);
			}
		}

		/// <summary>
		/// Writes children in the order Transforms (only when the chain is non-empty), DigestMethod
		/// with any parameters nested inside it, then DigestValue as base64; a formatter, when
		/// given, does each append instead of plain AppendChild.
		/// </summary>
		public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			if (Document == null)
				throw new EElXMLError(725002, "No XML document available.");

			TElXMLDOMElement result = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "Reference");
			FXMLElement = result;

            // Id and Type are written only when non-empty, while URI depends on HasURI alone.
            if (((FID != null) ? FID.Length : 0) > 0)
				result["Id"] = FID;

            if (((FRefType != null) ? FRefType.Length : 0) > 0)
				result["Type"] = FRefType;

			if (FHasURI)
				result["URI"] = FURI;

			TElXMLDOMElement el;
			if  (FTransformChain.Count > 0)
			{
				if (Formatter != null)
					Formatter.AppendElement(result, FTransformChain, Document);
				else
				{
					el = FTransformChain.SaveToXML(Document, Formatter);
					result.AppendChild(el);
				}
			}
			el = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "DigestMethod");
			el["Algorithm"] = __Global.DigestMethodToURI(FDigestMethod);

			if (Formatter != null)
				Formatter.AppendElement(result, el);
			else
				result.AppendChild(el);
			if (FDigestMethodParameters != null)
			{
				if (Formatter != null)
					Formatter.AppendElement(el, FDigestMethodParameters, Document);
				else
				{
					// Parameters with an empty value return null from SaveToXML and are then left
					// out.
					TElXMLDOMElement el2 = FDigestMethodParameters.SaveToXML(Document);
					if (el2 != null)
						el.AppendChild(el2);
				}
			}
			el = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "DigestValue");
			if (Formatter != null)
				Formatter.AppendElementWithText(result, el, SBXMLUtils.__Global.ConvertToBase64String(FDigestValue), 1);
			else
			{
				SBXMLUtils.__Global.AddTextToXMLElement(SBXMLUtils.__Global.ConvertToBase64String(FDigestValue), el);
				result.AppendChild(el);
			}

			return result;
		}

		/// <summary>
		/// True when any data source is set; FURIDataFlag covers the case of explicitly assigned
		/// but empty byte data.
		/// </summary>
		public bool IsURIResolved()
		{
			return (((URINode != null) || ((URIData != null) ? URIData.Length : 0) > 0) || FURIDataFlag) ||
				(URINodes != null) || (URIStream != null);
		}

		public void ProcessData(TElHashFunction HashFunc)
		{
			ProcessData(HashFunc, 1);
		}

		/// <summary>
		/// Sources are tried in order: non-empty URIData, URINode, URINodes, URIStream, then
		/// explicitly set empty data; with none of these the reference has no context and an error
		/// is thrown.
		/// </summary>
		public void ProcessData(TElHashFunction HashFunc, short CanonicalizationMethod)
		{
			byte[] Data = null;
			try
			{
				if (((URIData != null) ? URIData.Length : 0) > 0)
					Data = TransformChain.TransformData(URIData, CanonicalizationMethod);
				else
				{
					if (URINode != null)
						Data = TransformChain.TransformData(URINode, CanonicalizationMethod);
					else
					{
						if (URINodes != null)
						{
							// Each node of the set is transformed on its own and its output hashed
							// in order, then the method returns without the empty-output check.
							for (int i = 0, j = URINodes.Count - 1; i <= j; i++)
							{
								Data = TransformChain.TransformData(URINodes[i], CanonicalizationMethod);
								HashFunc.Update(Data, 0, (Data != null) ? Data.Length : 0);
							}

							return;
						}
						else if (URIStream != null)
						{
							// Reading always starts at FURIStreamOffset; with no transforms the
							// stream is hashed directly from there and the method returns.
							FURIStream.Position = FURIStreamOffset;
							if (TransformChain.Count == 0)
							{
								HashFunc.UpdateStream(FURIStream, 0);
								return;
							}

							else
							{

								// Reads to the end of the stream unless a smaller positive count
								// is set, e.g. length 100 and offset 10 give 90 bytes, or 40 when
								// FURIStreamCount is 40; a count of 0 means read to the end.
								long Cnt;
								Cnt = FURIStream.Length - FURIStream.Position;
								if (FURIStreamCount > 0 && FURIStreamCount < Cnt)
									Cnt = FURIStreamCount;

								SBUtils.__Global.SetLength(ref Data, (int)Cnt);
								FURIStream.Read(Data, 0, (int)Cnt);
								Data = TransformChain.TransformData(Data, CanonicalizationMethod);
							}
						}
						else
						{
							if (((URIData == null) || (URIData.Length == 0)) && FURIDataFlag)
								Data = TransformChain.TransformData(URIData, CanonicalizationMethod);
							else
								throw new EElXMLSecurityError(725505, "Reference requires a context");
						}
					}
				}

				// Empty transform output is only accepted when data was explicitly flagged or the
				// source was a node or stream.
				if ((((Data != null) ? Data.Length : 0) <= 0) && !FURIDataFlag &&
					(URINode == null) && (URIStream == null))
					throw new EElXMLSecurityError(725506, "Transform chain returned no data");

				HashFunc.Update(Data, 0, (Data != null) ? Data.Length : 0);
			}
			finally
			{
				SBUtils.__Global.ReleaseArray(ref Data);
			}
		}

		public TElXMLTransformChain TransformChain
		{
			get { return FTransformChain; }
		}
    	
    	public short DigestMethod
    	{
    		get	{ return FDigestMethod;	}
    		set	{ SetDigestMethod(value); }
    	}
    	
    	public byte[] DigestValue
    	{
    		get	{ return FDigestValue; }
    		set	{ SetDigestValue(value); }
    	}
    	
    	public TElXMLAlgorithmParameters DigestMethodParameters
    	{
    		get	{ return FDigestMethodParameters; }
    	}	

    	public string ID
    	{
    		get	{ return FID; }
    		set	{ FID = value; }
    	}
    	
    	public string URI
    	{
    		get	{ return FURI; }
    		set	{ SetURI(value); }
    	}
    	
    	public string RefType
    	{
    		get	{ return FRefType; }
    		set	{ FRefType = value; }
    	}
    	
    	public bool HasURI
    	{
    		get	{ return FHasURI; }
    		set	{ SetHasURI(value); }
    	}
    	
    	public byte[] URIData
    	{
    		get	{ return FURIData; }
    		set	{ SetURIData(value); }
    	}
    	
    	public TElXMLDOMNode URINode
    	{
    		get	{ return FURINode; }
    		set	{ FURINode = value; }
    	}
    	
    	public TElXMLNodeSet URINodes
    	{
    		get	{ return FURINodes; }
    		set	{ FURINodes = value; }
    	}
		
    	public Stream URIStream
    	{
    		get	{ return FURIStream; }
    		set	{ FURIStream = value; }
    	}
		
    	public long URIStreamOffset
    	{
    		get	{ return FURIStreamOffset; }
    		set	{ FURIStreamOffset = value; }
    	}
		
    	public long URIStreamCount
    	{
    		get	{ return FURIStreamCount; }
    		set	{ FURIStreamCount = value; }
    	}
	}

	/// <summary>
	/// Owns its references: Delete and Clear free them, so a reference must not be used after being
	/// removed this way.
	/// </summary>
	internal class TElXMLReferenceList : TSBDisposableBase
	{
		protected ArrayList FRefs;

		private static void FreeAndNil<T>(ref T Value) where T : class
		{
			object obj = Value;
			SBUtils.__Global.FreeAndNil(ref obj);
			Value = (T)obj;
		}

		protected int GetCount()
		{
			return FRefs.Count;
		}

		protected TElXMLReference GetReference(int Index)
		{
			if ((Index >= 0) && (Index < Count))
				return (TElXMLReference)(FRefs[Index]);
			else
				throw new EElXMLError(724995, "Index out of bounds ({0}).", Index);
		}

		public TElXMLReferenceList()
		{
			FRefs = new ArrayList();
		}

		public override void Destroy()
		{
			Clear();
			FreeAndNil(ref FRefs);
			base.Destroy();
		}

		public int Add()
		{
			return FRefs.Add(new TElXMLReference());
		}

		/// <summary>
		/// A null reference is not stored and yields -1 instead of an index.
		/// </summary>
		public int Add(TElXMLReference AReference)
		{
			if (AReference != null)
				return FRefs.Add(AReference);
			else
				return -1;
		}

		/// <summary>
		/// A null reference is ignored silently here, while an out-of-range index is left to the
		/// ArrayList to reject.
		/// </summary>
		public void Insert(int Index, TElXMLReference AReference)
		{
			if (AReference != null)
				FRefs.Insert(Index, AReference);
		}

		/// <summary>
		/// Frees the reference before removing its slot; an invalid index raises the list's own
		/// out-of-bounds error.
		/// </summary>
		public void Delete(int Index)
		{
			if ((Index >= 0) && (Index < Count))
			{
				((TElXMLReference)FRefs[Index]).Free();
				FRefs.RemoveAt(Index);
			}
			else
				throw new EElXMLError(724995, "Index out of bounds ({0}).", Index);
		}

		/// <summary>
		/// Each entry is freed and nulled before the list is emptied.
		/// </summary>
		public virtual void Clear()
		{
			for (int i = 0, j = FRefs.Count - 1; i <= j; i++)
			{
				((TElXMLReference)FRefs[i]).Free();
				FRefs[i] = null;
			}
			FRefs.Clear();
		}

		public int IndexOf(TElXMLReference AReference)
		{
			return FRefs.IndexOf(AReference);
		}

    	public int Count
    	{
    		get	{ return GetCount(); }
    	}

		/// <summary>
		/// Exposes the indexer under the name Reference; it and get_ReferenceDefault both go
		/// through the bounds check in GetReference.
		/// </summary>
		[IndexerName("Reference")]
		public TElXMLReference this[int Index]
		{
			get	{ return GetReference(Index); }
		}	

		public TElXMLReference get_ReferenceDefault(int Index)
		{
			return GetReference(Index);
		}
	}

	/// <summary>
	/// Holds a single text value read from or written to a ParametersR3411 element in the cpxmlsec
	/// namespace.
	/// </summary>
	internal class TElXMLGOSTR3411Parameters : TElXMLAlgorithmParameters
	{
		protected string FDigestParameter;

		public TElXMLGOSTR3411Parameters()
		{
			FDigestParameter = SBXMLDefs.__Global.EmptyXMLString;
		}

		public override void Destroy()
		{
			SBUtils.__Global.ReleaseString(ref FDigestParameter);
			base.Destroy();
		}

		public override void Clear()
		{
			base.Clear();

			FDigestParameter = SBXMLDefs.__Global.EmptyXMLString;
		}

		public override TElXMLAlgorithmParameters Clone()
		{
			TElXMLAlgorithmParameters result = new TElXMLGOSTR3411Parameters();
			(result as TElXMLGOSTR3411Parameters).DigestParameter = FDigestParameter;
			return result;
		}

		/// <summary>
		/// Both the local name and the namespace must match, unlike the check in
		/// TElXMLReference.LoadFromXML.
		/// </summary>
		public override void LoadFromXML(TElXMLDOMElement Element)
		{
			Clear();

			if (Element == null)
				throw new EElXMLError(725003, "No XML element available.");

			if ((Element.LocalName != "ParametersR3411") || 
				(Element.NamespaceURI != "urn:ietf:params:xml:ns:cpxmlsec"))
				throw new EElXMLError(725009, "Invalid XML element.");

			FXMLElement = Element;

			FDigestParameter = SBXMLUtils.__Global.GetStrictTextFromXMLElement(Element);
		}

		/// <summary>
		/// An empty parameter writes nothing and returns null before the document is checked, so a
		/// null document is accepted in that case.
		/// </summary>
		public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			if (((FDigestParameter != null) ? FDigestParameter.Length : 0) == 0)
				return null;

			if (Document == null)
				throw new EElXMLError(725002, "No XML document available.");

			TElXMLDOMElement result = Document.CreateElementNS("urn:ietf:params:xml:ns:cpxmlsec", "cpxmlsec:ParametersR3411");
			
			FXMLElement = result;
			
			if (Formatter != null)
				Formatter.AppendText(result, FDigestParameter, 0);
			else
				SBXMLUtils.__Global.AddTextToXMLElement(FDigestParameter, result);

			return result;
		}

		/// <summary>
		/// Returns null for an empty parameter, which leaves hashing without provider parameters;
		/// otherwise the text is converted to an OID and stored under the GOST digest parameter-set
		/// key.
		/// </summary>
		public override TElCPParameters GetCryptoProviderParameters()
		{   
			if (((FDigestParameter != null) ? FDigestParameter.Length : 0) == 0)
				return null;

			byte[] oidArray = __Global.URNStrToOID(FDigestParameter);

			TElCPParameters result = new TElCPParameters();
			result.Add(SBCryptoProv.__Global.SB_KEYPROP_GOST_R3410_DIGEST_PARAMSET, oidArray, 0);

			// The OID array is released right after Add, before the result is returned.
			SBUtils.__Global.ReleaseArray(ref oidArray);

			return result;
		}

		public string DigestParameter
		{
			get { return FDigestParameter; }
			set { FDigestParameter = value;	}
		}
	}

	#pragma warning restore 1573, 1591
}
