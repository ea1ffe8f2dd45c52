/*
 * Models a counter-signature wrapper element and a list that holds several of them.
 * TElXMLCounterSignature keeps one DOM Signature element in FSignature. FOwnSignatureNode records
 * whether that node is a clone made here, which this object must free, or a node borrowed from a
 * loaded document, which is only dropped. LoadFromXML borrows the child Signature node, the
 * Signature setter stores a deep clone, and SaveToXML writes a fresh copy into the target
 * document. TElXMLCounterSignatureList owns its entries, so Delete, Clear and Destroy free each
 * entry they remove.
 */
using System;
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
	internal class TElXMLCounterSignature : TElXMLAdESElement
	{
		/// <summary>
		/// Current Signature element, or null; IsEmpty reports only on this field.
		/// </summary>
		protected TElXMLDOMElement FSignature;
		/// <summary>
		/// True when FSignature is a clone made by SetSignature and must be freed by this object;
		/// false when it points into a document loaded by LoadFromXML.
		/// </summary>
		protected bool FOwnSignatureNode;
		
		/// <summary>
		/// Releases the previous node first, freeing it only if owned, and then stores a deep clone
		/// of Value, so the stored node is not the caller's node. Assigning null only releases the
		/// old node, and assigning the node already held does nothing.
		/// </summary>
		protected void SetSignature(TElXMLDOMElement Value)
		{
			if (Value == FSignature) return;
			
			if (FOwnSignatureNode)
			{
				object Temp = FSignature;
				SBUtils.__Global.FreeAndNil(ref Temp);
				FSignature = Temp as TElXMLDOMElement;
			}
			else
			{
				FSignature = null;
			}
			
			if (Value == null) return;
			
			FSignature = Value.CloneNode(true) as TElXMLDOMElement;
			FOwnSignatureNode = true;
		}

		public TElXMLCounterSignature(short AVersion) : this(AVersion, "CounterSignature")
		{
		}
		
		public TElXMLCounterSignature(short AVersion, string AName) : this(AVersion, AName, false)
		{
		}
		
		public TElXMLCounterSignature(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
			FSignature = null;
			FOwnSignatureNode = false;
		}
		
		/// <summary>
		/// Frees the node only when it is owned; a borrowed node is left to the document it came
		/// from.
		/// </summary>
		public override void Destroy()
		{
			if (FOwnSignatureNode)
			{
				object Temp = FSignature;
				SBUtils.__Global.FreeAndNil(ref Temp);
				FSignature = Temp as TElXMLDOMElement;
			}
			else
			{
				FSignature = null;
			}
			
			base.Destroy();
		}
		
		/// <summary>
		/// Runs the base Clear first and then releases the signature the same way Destroy does,
		/// which leaves IsEmpty true.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			
			if (FOwnSignatureNode)
			{
				object Temp = FSignature;
				SBUtils.__Global.FreeAndNil(ref Temp);
				FSignature = Temp as TElXMLDOMElement;
			}
			else
			{
				FSignature = null;
			}
		}
		
		public override bool IsEmpty()
		{
			return FSignature == null;
		}
		
		/// <summary>
		/// Clear runs first, so a previously owned node is freed before a borrowed one replaces it.
		/// The element needs a local name equal to FName ignoring case and a namespace URI exactly
		/// equal to FNamespaceURI, otherwise error 725009 is raised. A missing Signature child
		/// leaves the object empty.
		/// </summary>
		public override void LoadFromXML(TElXMLDOMElement Element)
		{
			TElXMLDOMElement TempElement = default(TElXMLDOMElement);
			
			Clear();
			
			if (Element == null) throw new EElXMLAdESError(725003, "No XML element available.");
			if ((!((Element) is TElXMLDOMElement) || SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName)) || !String.Equals(Element.NamespaceURI, FNamespaceURI)) throw new EElXMLAdESError(725009, "Invalid XML element.");
			
			FXMLElement = Element;
			TempElement = SBXMLSec.__Global.FindChildElementSig(Element, "Signature");
			if (TempElement != null)
			{
				// Borrowed from the loaded document, so Clear and Destroy will not free it.
				FOwnSignatureNode = false;
				FSignature = TempElement;
			}
		}
		
		/// <summary>
		/// Builds a new wrapper element in Document and records it in FXMLElement; the caller must
		/// attach the returned element. The held signature is cloned into Document rather than
		/// moved, so the stored node stays in place and can be saved again.
		/// </summary>
		public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
		{
			TElXMLDOMElement result = default(TElXMLDOMElement);
			
			if (Document == null) throw new EElXMLAdESError(725002, "No XML document available.");
			
			result = Document.CreateElementNS(FNamespaceURI, FName);
			FXMLElement = result;
			
			if (FSignature != null)
			{
				TElXMLDOMElement SigClone = FSignature.CloneNode(true, Document) as TElXMLDOMElement;
				// With a formatter, the clone is appended through Formatter.AppendElement; without
				// one it is appended directly.
				if (Formatter != null)
				{
					Formatter.AppendElement(result, SigClone);
				}
				else
				{
					result.AppendChild(SigClone);
				}
			}
			
			return result;
		}
		
		public TElXMLDOMElement Signature
		{
			get
			{
				return FSignature;
			}
			
			set
			{
				SetSignature(value);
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
					return typeof(TElXMLCounterSignature);
				}
			}
			
			public object @new(short AVersion)
			{
				return new TElXMLCounterSignature(AVersion);
			}
			
			public object @new(short AVersion, string AName)
			{
				return new TElXMLCounterSignature(AVersion, AName);
			}
			
			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLCounterSignature(AVersion, AName, SupportedV141);
			}
		}
	}
	
	/// <summary>
	/// Keeps TElXMLCounterSignature entries in an ArrayList in insertion order and owns them.
	/// </summary>
	internal class TElXMLCounterSignatureList : TSBDisposableBase
	{
		protected ArrayList FCounterSignatures;
		
		protected int GetCount()
		{
			return FCounterSignatures.Count;
		}
		
		protected TElXMLCounterSignature GetCounterSignature(int Index)
		{
			TElXMLCounterSignature Temp = default(TElXMLCounterSignature);
			if (Index >= 0 && Index < Count)
			{
				Temp = FCounterSignatures[Index] as TElXMLCounterSignature;
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
			
			return Temp;
		}
		
		public TElXMLCounterSignatureList()
		{
			FCounterSignatures = new ArrayList();
		}
		
		public override void Destroy()
		{
			Clear();
			object Temp = FCounterSignatures;
			SBUtils.__Global.FreeAndNil(ref Temp);
			FCounterSignatures = Temp as ArrayList;
			
			base.Destroy();
		}
		
		/// <summary>
		/// Returns the index of the new entry, or -1 without adding anything when ACounterSignature
		/// is null.
		/// </summary>
		public int Add(TElXMLCounterSignature ACounterSignature)
		{
			int result = 0;
			if (ACounterSignature != null)
			{
				result = FCounterSignatures.Add(ACounterSignature);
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
		public void Insert(int Index, TElXMLCounterSignature ACounterSignature)
		{
			FCounterSignatures.Insert(Index, ACounterSignature);
		}
		
		/// <summary>
		/// Frees the entry before removing it, so references obtained earlier from the indexer no
		/// longer point to a live object. An out-of-range index raises error 724995.
		/// </summary>
		public void Delete(int Index)
		{
			if (Index >= 0 && Index < Count)
			{
				(FCounterSignatures[Index] as TElXMLCounterSignature).Free();
				FCounterSignatures.RemoveAt(Index);
			}
			else
			{
				throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
			}
		}
		
		/// <summary>
		/// Frees every entry and then empties the list; Destroy calls it before the ArrayList
		/// itself is released.
		/// </summary>
		public void Clear()
		{
			for (int i = 0; i < FCounterSignatures.Count; i++)
			{
				(FCounterSignatures[i] as TElXMLCounterSignature).Free();
				FCounterSignatures[i] = null;
			}
			FCounterSignatures.Clear();
		}
		
		public int Count
		{
			get
			{
				return GetCount();
			}
		}
		
		/// <summary>
		/// IndexerName gives the indexer the name CounterSignature in other .NET languages. It is
		/// read-only, and out-of-range indexes raise error 724995 through GetCounterSignature.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("CounterSignature")]
		public TElXMLCounterSignature this[int Index]
		{
			get
			{
				return GetCounterSignature(Index);
			}
		}
	}
}
