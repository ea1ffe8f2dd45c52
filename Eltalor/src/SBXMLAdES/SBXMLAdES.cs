using System;
using SBUtils;
using SBXMLCore;
using SBUtilsCore;
using System.Xml.Xsl;
using SBCryptoProv;
using SBX509;
using SBConstants;
using SBAlgorithm;
using SBTypes;
using SBXMLDefs;
using SBXMLSec;
using SBStrUtils;
using System.Collections;

namespace SBXMLAdES
{
	/// <summary>
	/// Holds an ordered list of timestamp objects and owns them: Delete, Clear and Destroy free
	/// every entry they remove.
	/// </summary>
	internal class TElXMLCustomTimestampList : SBUtils.TSBDisposableBase
	{
		/// <summary>
		/// Backing store for the entries, created in the constructor and freed in Destroy after
		/// every entry has been freed.
		/// </summary>
		protected System.Collections.ArrayList FTimestamps = null;


		protected int GetCount()
		{
            return FTimestamps.Count;
		}

		/// <summary>
		/// Returns the entry at Index after a range check against Count. For example, with two
		/// entries, Index 2 or -1 raises EElXMLAdESError 724995 with the index in the message. The
		/// result is null if the stored object is not a TElXMLCustomTimestamp.
		/// </summary>
		protected virtual TElXMLCustomTimestamp GetTimestamp(int Index)
		{
            TElXMLCustomTimestampList t = this;
            TElXMLCustomTimestamp result;
            if ((Index >= 0) && (Index < t.Count))
            {
                result = (FTimestamps[Index] as TElXMLCustomTimestamp);
                return result;
            }
            else
            {
                throw new EElXMLAdESError(724995, @"Index out of bounds ({0}).", Index);
            }
		}

		public TElXMLCustomTimestampList()
		{
            FTimestamps = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Clear must run before the list is freed, because it frees each stored timestamp; freeing
		/// only the ArrayList would leave the entries unreleased.
		/// </summary>
		public override void Destroy()
		{
            TElXMLCustomTimestampList t = this;
            t.Clear();
            object T = FTimestamps;
            SBUtils.__Global.FreeAndNil(ref T);
            FTimestamps = ((System.Collections.ArrayList)(T));
            base.Destroy();
		}

		/// <summary>
		/// Returns the position ArrayList.Add assigns, which is the old Count. A null argument is
		/// not stored and yields -1, so callers can tell that nothing was added.
		/// </summary>
		public virtual int Add(TElXMLCustomTimestamp ATimestamp)
		{
            int result;
            if (ATimestamp != null)
            {
                result = FTimestamps.Add(ATimestamp);
            }
            else
            {
                result = (-1);
            }
            return result;
		}

		/// <summary>
		/// Index may range from 0 to Count, as ArrayList.Insert requires. The item is passed
		/// through without the null filter that Add applies.
		/// </summary>
		public virtual void Insert(int Index, TElXMLCustomTimestamp ATimestamp)
		{
            FTimestamps.Insert(Index, ATimestamp);
		}

		/// <summary>
		/// The entry is freed before it is removed, so any reference a caller still holds to it
		/// points at a freed object afterwards.
		/// </summary>
		public void Delete(int Index)
		{
            TElXMLCustomTimestampList t = this;
            if ((Index >= 0) && (Index < t.Count))
            {
                (FTimestamps[Index - 0] as TElXMLCustomTimestamp).Free();
                FTimestamps.RemoveAt(Index - 0);
            }
            else
            {
                throw new EElXMLAdESError(724995, @"Index out of bounds ({0}).", Index);
            }
		}

		/// <summary>
		/// Frees every entry, nulls its slot and then empties the list. Count is 0 afterwards.
		/// </summary>
		public void Clear()
		{
            int i;
            // iza works out to Count - 1. With three entries the loop visits 0, 1 and 2; with
            // none, iza is -1 and the loop body never runs.
            int iza = FTimestamps.Count - 1 - (0) + 1 - 1;
            for (i = 0; (i <= iza); i++)
            {
                (FTimestamps[i - (0)] as TElXMLCustomTimestamp).Free();
                FTimestamps[i - (0)] = null;
            }
            FTimestamps.Clear();
		}

		public int Count
		{
			get 
			{
                TElXMLCustomTimestampList t = this;
                return t.GetCount();
			}
		}

		/// <summary>
		/// The read-only indexer is exposed under the name "Timestamp" to languages that use named
		/// indexers; reads go through the bounds-checked GetTimestamp.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Timestamp")]
        public TElXMLCustomTimestamp this[int Index]
        {
			get 
			{
                return GetTimestamp(Index);
			}
		}
	}

	
	/// <summary>
	/// A timestamp element that keeps a list of hash-data descriptions plus an optional
	/// encapsulated token and an optional XML token. The hash data of the descriptions,
	/// concatenated in list order, is what gets hashed for both requesting and checking a
	/// timestamp.
	/// </summary>
	internal class TElXMLTimestamp : TElXMLCustomTimestamp
	{
		/// <summary>
		/// Created in the constructor and never null until Destroy. Its entries define the data
		/// covered by the timestamp.
		/// </summary>
		protected TElXMLHashDataInfoList FHashDataInfos = null;
		
		/// <summary>
		/// Holds the raw token bytes in its FData. It stays null until the property getter,
		/// LoadFromXML or Timestamp creates it.
		/// </summary>
		protected TElXMLEncapsulatedPKIData FEncapsulatedTimestamp = null;
		
		/// <summary>
		/// Created lazily like FEncapsulatedTimestamp. It is null after Clear.
		/// </summary>
		protected TElXMLAnyType FXMLTimestamp = null;


		/// <summary>
		/// Creates the child on first access. Merely reading the EncapsulatedTimestamp property
		/// therefore makes the field non-null, although the child may still be empty.
		/// </summary>
		protected TElXMLEncapsulatedPKIData GetEncapsulatedTimestamp()
		{
			if (FEncapsulatedTimestamp == null)
			{
				FEncapsulatedTimestamp = new TElXMLEncapsulatedPKIData(FVersion, "EncapsulatedTimeStamp");
			}
			return FEncapsulatedTimestamp;
		}

		protected TElXMLAnyType GetXMLTimestamp()
		{
			if (FXMLTimestamp == null)
			{
				FXMLTimestamp = new TElXMLAnyType(FVersion, "XMLTimeStamp");
			}
			return FXMLTimestamp;
		}

		/// <summary>
		/// The element name defaults to "TimeStamp" and SupportedV141 to false.
		/// </summary>
		public TElXMLTimestamp(short AVersion) : this(AVersion, "TimeStamp", false)
		{
			
		}

		public TElXMLTimestamp(short AVersion, string AName) : this(AVersion, AName, false)
		{
			
		}

		public TElXMLTimestamp(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
            FHashDataInfos = new TElXMLHashDataInfoList();
            FEncapsulatedTimestamp = null;
            FXMLTimestamp = null;
		}

		/// <summary>
		/// Frees both token children (null is allowed) and the hash-data list before the base class
		/// releases its own state.
		/// </summary>
		public override void Destroy()
		{
            object T = FEncapsulatedTimestamp;
            SBUtils.__Global.FreeAndNil(ref T);
            FEncapsulatedTimestamp = ((TElXMLEncapsulatedPKIData)(T));
            T = FXMLTimestamp;
            SBUtils.__Global.FreeAndNil(ref T);
            FXMLTimestamp = ((TElXMLAnyType)(T));
            T = FHashDataInfos;
            SBUtils.__Global.FreeAndNil(ref T);
            FHashDataInfos = ((TElXMLHashDataInfoList)(T));
            base.Destroy();
		}

		/// <summary>
		/// Besides base state, the hash-data list is emptied and both token children are freed and
		/// set to null. The getters recreate them on next use.
		/// </summary>
		public override void Clear()
		{
            base.Clear();
            FHashDataInfos.Clear();
            object T = FEncapsulatedTimestamp;
            SBUtils.__Global.FreeAndNil(ref T);
            FEncapsulatedTimestamp = ((TElXMLEncapsulatedPKIData)(T));
            T = FXMLTimestamp;
            SBUtils.__Global.FreeAndNil(ref T);
            FXMLTimestamp = ((TElXMLAnyType)(T));
		}

		/// <summary>
		/// Empty only when there are no hash-data entries and any token child that exists is itself
		/// empty. A child that was never created counts as empty.
		/// </summary>
		public override bool IsEmpty()
		{
			return FHashDataInfos.Count == 0 && ((FXMLTimestamp != null ? FXMLTimestamp.IsEmpty() : true))
                && ((FEncapsulatedTimestamp != null ? FEncapsulatedTimestamp.IsEmpty() : true));
		}

		/// <summary>
		/// Clears the object first, so a failure part-way leaves only what was loaded before the
		/// error. It then validates the element and reads both token children and every hash-data
		/// entry.
		/// </summary>
		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
            TElXMLTimestamp t = this;
            TElXMLHashDataInfo HashDataInfo = null;
            TElXMLDOMElement UntypedElement = null;
            TElXMLDOMNode Node = null;
            t.Clear();
            if (Element == null)
            {
                throw new EElXMLAdESError(725003, @"No XML element available.");
            }
            // The is-test always holds for a non-null element, so this amounts to a
            // case-insensitive local-name check plus an exact, case-sensitive namespace match.
            if (((Element is SBXMLCore.TElXMLDOMElement ? SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName)
                : true)) || (Element.NamespaceURI != FNamespaceURI))
            {
                throw new EElXMLAdESError(725009, @"Invalid XML element.");
            }
            // Remembers the source element, as SaveToXML does for the element it creates.
            FXMLElement = Element;
            // Each token child is loaded only if present; using the properties creates the child
            // object on demand.
            UntypedElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "EncapsulatedTimeStamp", FNamespaceURI);
            if (UntypedElement != null)
            {
                t.EncapsulatedTimestamp.LoadFromXML(UntypedElement);
            }
            UntypedElement = SBXMLSec.__Global.FindChildElementXAdES(Element, "XMLTimeStamp", FNamespaceURI);
            if (UntypedElement != null)
            {
                t.XMLTimestamp.LoadFromXML(UntypedElement);
            }
            // Scans the direct children in document order, so the list order follows the XML. This
            // order matters because hashing concatenates entries in list order.
            Node = Element.FirstChild;
            while (Node != null)
            {
                // Node type 1 is an element node. Local names are compared in lower case, so
                // "HashDataInfo" and "hashdatainfo" both match.
                if ((Node.NodeType == 1) && (SBStrUtils.__Global.LowerCase(Node.LocalName) == "hashdatainfo"))
                {
                    HashDataInfo = new TElXMLHashDataInfo(FVersion);
                    // If loading fails, the new entry is freed and the exception rethrown. Entries
                    // added earlier in the scan stay in the list.
                    try
                    {
                        HashDataInfo.LoadFromXML(Node as TElXMLDOMElement);
                        FHashDataInfos.Add(HashDataInfo);
                    }
                    catch (Exception)
                    {
                        object T = HashDataInfo;
                        SBUtils.__Global.FreeAndNil(ref T);
                        HashDataInfo = ((TElXMLHashDataInfo)(T));
                        throw;
                    }
                }
                else if ((Node.NodeType == 1) && (SBStrUtils.__Global.LowerCase(Node.LocalName) == "include"))
                {
                    // An Include child also becomes a hash-data entry, but only its URI attribute
                    // is copied, with no further loading.
                    HashDataInfo = new TElXMLHashDataInfo(FVersion);
                    HashDataInfo.URI = (Node as TElXMLDOMElement)["URI"];
                    FHashDataInfos.Add(HashDataInfo);
                }
                Node = Node.NextSibling;
            }
		}

		/// <summary>
		/// Builds a new element in FNamespaceURI named FName. Children are written in this order:
		/// all hash-data entries, then the encapsulated token, then the XML token. Token children
		/// that are null or empty are omitted. When a Formatter is given, it appends each child
		/// instead of a plain AppendChild.
		/// </summary>
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
            int i;
            TElXMLDOMElement UntypedElement = null;
            if (Document == null)
            {
                throw new EElXMLAdESError(725002, "No XML document available.");
            }
            UntypedElement = Document.CreateElementNS(FNamespaceURI, FName);
            FXMLElement = UntypedElement;
            for (i = 0; (i <= FHashDataInfos.Count - 1); i++)
            {
                if (Formatter != null)
                {
                    Formatter.AppendElement(UntypedElement, FHashDataInfos[i], Document);
                }
                else
                {
                    TElXMLDOMElement temp = FHashDataInfos[i].SaveToXML(Document);
                    UntypedElement.AppendChild(temp);
                }
            }
            if ((FEncapsulatedTimestamp != null) && !(FEncapsulatedTimestamp.IsEmpty()))
            {
                if (Formatter != null)
                {
                    Formatter.AppendElement(UntypedElement, FEncapsulatedTimestamp, Document);
                }
                else
                {
                    TElXMLDOMElement temp = FEncapsulatedTimestamp.SaveToXML(Document);
                    UntypedElement.AppendChild(temp);
                }
            }
            if ((FXMLTimestamp != null) && !(FXMLTimestamp.IsEmpty()))
            {
                if (Formatter != null)
                {
                    Formatter.AppendElement(UntypedElement, FXMLTimestamp, Document);
                }
                else
                {
                    TElXMLDOMElement temp = FXMLTimestamp.SaveToXML(Document);
                    UntypedElement.AppendChild(temp);
                }
            }
            return UntypedElement;
		}

		/// <summary>
		/// Returns null when no encapsulated token object exists; otherwise the stored token bytes
		/// are parsed by ParseTimestampInfo.
		/// </summary>
		public override SBTSPClient.TElClientTSPInfo GetTimestampInfo()
		{
            SBTSPClient.TElClientTSPInfo Result = null;

            if (FEncapsulatedTimestamp == null)
            {
				return Result;
            }
			else 
				return __Global.ParseTimestampInfo(FEncapsulatedTimestamp.Data);
		}

        /// <summary>
        /// Verifies that the token's message imprint equals a hash, using the token's own
        /// algorithm, of the concatenated hash data of all entries. It returns false for a null
        /// Info or an imprint that cannot be parsed.
        /// </summary>
        public override bool CheckTimestamp(SBTSPClient.TElClientTSPInfo Info, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider Prov)
		{
            byte[] HashData = null;
            byte[] MessageImprint = null;
            byte[] tempArr1 = null;
            bool Result = false;
            int Algorithm;
            int i;
            SBHashFunction.TElHashFunction Hash;

            if (Info == null)
            {
                return Result;
            }
            // Algorithm 0 signals that no usable imprint or algorithm could be obtained, and the
            // check fails immediately.
            Algorithm = __Global.ParseTimestampMessageImprint(Info, ref MessageImprint);
            if (Algorithm == 0)
            {
                return Result;
            }
            Hash = new SBHashFunction.TElHashFunction(Algorithm, null, Manager, Prov);
            try
            {
                // Entries with no hash data are skipped; hashing nothing would not change the
                // digest anyway. For entries yielding A, empty and B, the digest is Hash(A || B).
                for (i = 0; i <= FHashDataInfos.Count - 1; i++)
                {
                    HashData = FHashDataInfos[i].GetHashData();
                    if ((HashData != null ? HashData.Length : 0) > 0)
                    {
                        Hash.Update(HashData, 0, HashData != null ? HashData.Length : 0);
                    }
                }
                tempArr1 = Hash.Finish();
                // The lengths are compared first so that an imprint of a different size fails
                // without a content comparison.
                Result = (MessageImprint != null ? (uint)((MessageImprint)).Length : 0) == (tempArr1 != null ? (uint)tempArr1.Length : 0)
                    && (SBUtils.__Global.CompareContent(MessageImprint, tempArr1));
            }
            finally
            {
                object T = Hash;
                SBUtils.__Global.FreeAndNil(ref T);
                Hash = ((SBHashFunction.TElHashFunction)(T));
                SBUtils.__Global.ReleaseArray(ref HashData);
                SBUtils.__Global.ReleaseArray(ref MessageImprint);
                SBUtils.__Global.ReleaseArray(ref tempArr1);
            }
			return Result;
		}

        /// <summary>
        /// Requests a new token over the concatenated hash data of all entries, using the TSP
        /// client's hash algorithm. It returns the client's result code and stores the token only
        /// when that code is 0.
        /// </summary>
        public override int Timestamp(SBTSPClient.TElCustomTSPClient TSPClient, SBCryptoProv.TElCustomCryptoProviderManager Manager, SBCryptoProv.TElCustomCryptoProvider Prov)
		{
			byte[] HashData = null;
            int i;
            int result;
            int GenTime;
            int Accuracy;
            byte[] Timestamp = null;
            SBHashFunction.TElHashFunction Hash = null;
            if (FEncapsulatedTimestamp == null)
            {
                FEncapsulatedTimestamp = new TElXMLEncapsulatedPKIData(FVersion, "EncapsulatedTimeStamp");
            }

            // Any previously stored token is discarded before the request, even when TSPClient
            // turns out to be null and 0 is returned with no token.
            SBUtils.__Global.SetLength(ref FEncapsulatedTimestamp.FData, 0);
            SBUtils.__Global.SetLength(ref HashData, 0);
            result =  0;
            if (TSPClient == null)
                return result;

            try
            {
                // The digest uses TSPClient.HashAlgorithm, so CheckTimestamp can only match if the
                // token reports that same algorithm in its imprint.
                Hash = new SBHashFunction.TElHashFunction(TSPClient.HashAlgorithm, null, Manager, Prov);
                try
                {
                    for (i = 0; i <= FHashDataInfos.Count - 1; i++)
                    {
                        HashData = FHashDataInfos[i].GetHashData();
                        if ((HashData != null ? HashData.Length : 0) > 0)
                        {
                            Hash.Update(HashData, 0, HashData != null ? ((HashData)).Length : 0);
                        }
                    }
                    HashData = Hash.Finish();
                }
                finally
                {
                    object T = Hash;
                    SBUtils.__Global.FreeAndNil(ref T);
                    Hash = ((SBHashFunction.TElHashFunction)(T));
                }
                // HashData now holds the final digest, which is the value sent to the TSP client;
                // GenTime and Accuracy are not kept.
                result = TSPClient.Timestamp(HashData, out GenTime, out Accuracy, out Timestamp);
                if (result == 0)
                {
                    FEncapsulatedTimestamp.FData = Timestamp;
                }
            }
            finally
            {
                SBUtils.__Global.ReleaseArray(ref HashData);
            }
            return result;
		}

		
		/// <summary>
		/// The list is owned by this object; entries added through it are freed with it.
		/// </summary>
		public TElXMLHashDataInfoList HashDataInfos
		{
			get 
			{
				return FHashDataInfos;
			}
		}

		
		public TElXMLEncapsulatedPKIData EncapsulatedTimestamp
		{
			get 
			{
                TElXMLTimestamp t = this;
                return t.GetEncapsulatedTimestamp();
			}
			// Replaces the field without freeing the previous object. From then on, the assigned
			// object is freed by this object's Clear or Destroy.
			set
			{
				FEncapsulatedTimestamp = value;
			}
		}

		
		public TElXMLAnyType XMLTimestamp
		{
			get 
			{
                TElXMLTimestamp t = this;
                return t.GetXMLTimestamp();
			}
			set
			{
				FXMLTimestamp = value;
			}
		}

		public class MetaClass : TElXMLCustomTimestamp.MetaClass
        {
			internal static readonly TElXMLTimestamp.MetaClass fInstance = new TElXMLTimestamp.MetaClass();

		    public MetaClass() { }

			public static TElXMLTimestamp.MetaClass Instance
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
					return typeof(TElXMLTimestamp);
				}
			}

			public object @new(short AVersion)
			{
				return new TElXMLTimestamp(AVersion);
			}

			public object @new(short AVersion, string AName)
			{
				return new TElXMLTimestamp(AVersion, AName);
			}

			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLTimestamp(AVersion, AName, SupportedV141);
			}
		}

		/// <summary>
		/// Returns the shared descriptor, so code that only holds the base type can still create
		/// new instances of this concrete class.
		/// </summary>
		public override TElXMLAdESElement.MetaClass GetMetaClass() 
		{ 
			return TElXMLTimestamp.MetaClass.fInstance; 
		}
	}

	
	/// <summary>
	/// Typed variant of the timestamp list whose Add, Insert and indexer take and return
	/// TElXMLTimestamp. Storage and ownership are inherited.
	/// </summary>
	internal class TElXMLTimestampList : TElXMLCustomTimestampList
	{
		/// <summary>
		/// The `as` cast yields null for an entry that is some other TElXMLCustomTimestamp subtype,
		/// for example one stored through the base-class Add.
		/// </summary>
		protected new TElXMLTimestamp GetTimestamp(int Index)
		{
            TElXMLTimestampList t = this;

            TElXMLTimestamp result;
            if ((Index >= 0) && (Index < t.Count))
            {
                result = (FTimestamps[Index] as TElXMLTimestamp);
                return result;
            }
            else
            {
                throw new EElXMLAdESError(724995, @"Index out of bounds ({0}).", Index);
            }
		}

		/// <summary>
		/// Same contract as the base Add: returns the new index, or -1 for a null argument.
		/// </summary>
		public int Add(TElXMLTimestamp ATimestamp)
        {
            int result;
            if (ATimestamp != null)
            {
                result = FTimestamps.Add(ATimestamp);
            }
            else
            {
                result = (-1);
            }
            return result;
		}

		public void Insert(int Index, TElXMLTimestamp ATimestamp)
		{
            FTimestamps.Insert(Index, ATimestamp);
		}

		/// <summary>
		/// Hides the base indexer and returns the typed entry through the typed GetTimestamp.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Timestamp")]
        public new TElXMLTimestamp this[int Index]
		{
            get
            {
                TElXMLTimestampList t = this;
                return t.GetTimestamp(Index);
            }
		}
	}

	
	/// <summary>
	/// Describes one Include element, a URI plus a referencedData flag, and can feed the bytes the
	/// URI stands for into a hash function. The data source is chosen from URIData, URINode or
	/// URIReference, in that order of preference.
	/// </summary>
	internal class TElXMLInclude : TElXMLAdESElement
	{
		/// <summary>
		/// When set, the include target is treated as a ds:Reference whose transform chain produces
		/// the data. When clear, a node's canonical XML is used.
		/// </summary>
		protected bool FReferencedData;
		
		protected string FURI;
		
		/// <summary>
		/// Pre-computed bytes that take priority over URINode and URIReference in
		/// ProcessIncludeData.
		/// </summary>
		protected byte[] FURIData;
		
		/// <summary>
		/// DOM node resolved for the URI; it is not owned and is only dropped, never freed.
		/// </summary>
		protected SBXMLCore.TElXMLDOMNode FURINode = null;
		
		/// <summary>
		/// Reference object used only when neither URIData nor URINode is available; it is not
		/// owned here.
		/// </summary>
		protected SBXMLSec.TElXMLReference FURIReference = null;

		public TElXMLInclude(short AVersion) : this(AVersion, "Include", false)
		{
			
		}

		public TElXMLInclude(short AVersion, string AName) : this(AVersion, AName, false)
		{
			
		}

		public TElXMLInclude(short AVersion, string AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
		{
            FURI = SBXMLDefs.__Global.EmptyXMLString;
            SBUtils.__Global.SetLength(ref FURIData, 0);
            FURINode = null;
            FURIReference = null;
            FReferencedData = false;
		}

		public override void Destroy()
		{
            SBUtils.__Global.ReleaseString(ref FURI);
            SBUtils.__Global.ReleaseArray(ref FURIData);
            FURINode = null;
            FURIReference = null;
            base.Destroy();
		}

		public override void Clear()
		{
            base.Clear();
            FURI = SBXMLDefs.__Global.EmptyXMLString;
            SBUtils.__Global.SetLength(ref FURIData, 0);
            FURINode = null;
            FURIReference = null;
            FReferencedData = false;
		}

		/// <summary>
		/// Only the URI decides emptiness; the flag and the data sources are ignored.
		/// </summary>
		public override bool IsEmpty()
		{
			return (FURI != null ? FURI.Length : 0) == 0;
		}

		/// <summary>
		/// Clears first, then checks the name case-insensitively and the namespace exactly, as
		/// TElXMLTimestamp does, and reads only the two attributes.
		/// </summary>
		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
		{
            string s = null;
            Clear();
            if (Element == null)
            {
                throw new EElXMLAdESError(725003, "No XML element available.");
            }
            if (((Element is SBXMLCore.TElXMLDOMElement ? SBStrUtils.__Global.LowerCase(Element.LocalName) !=
                            SBStrUtils.__Global.LowerCase(FName) : true)) || (Element.NamespaceURI != FNamespaceURI))
            {
                throw new EElXMLAdESError(725009, "Invalid XML element.");
            }
            FXMLElement = Element;
            // The attribute is trimmed and lowered before comparison, so "TRUE", " 1 " and "true"
            // all enable the flag; any other value, including a missing attribute, leaves it
            // false.
            s = SBStrUtils.__Global.Trim(Element["referencedData"]).ToLower();
            FReferencedData = (s == "true") || (s == "1");
            // Falls back to a lower-case "uri" attribute when "URI" is missing or empty.
            FURI = Element["URI"];
            if ((FURI != null ? FURI.Length : 0) == 0)
            {
                FURI = Element["uri"];
            }
            SBUtils.__Global.ReleaseString(ref s);
		}

		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
		{
            TElXMLDOMElement UntypedElement = null;
            if (Document == null)
            {
                throw new EElXMLAdESError(725002, "No XML document available.");
            }
            UntypedElement = Document.CreateElementNS(FNamespaceURI, FName);
            FXMLElement = UntypedElement;
            UntypedElement["URI"] = FURI;
            // referencedData="true" is written whenever the flag is set. An explicit "false" is
            // written only when there is no URIReference and URINode is an element named
            // "reference" (any case) in the XML-DSig namespace. Otherwise the attribute is left
            // out.
            if (FReferencedData)
            {
                UntypedElement["referencedData"] = "true";
            }
            else if ((FURIReference == null) && ((FURINode is SBXMLCore.TElXMLDOMNode) && (FURINode.NodeType == 1) 
                && ((FURINode as TElXMLDOMElement).NamespaceURI == "http://www.w3.org/2000/09/xmldsig#")
                && (SBStrUtils.__Global.LowerCase((FURINode as TElXMLDOMElement).LocalName) == "reference")
                ))
            {
                UntypedElement["referencedData"] = "false";
            }
            return UntypedElement;
		}

		/// <summary>
		/// Appends the include's data to HashFunc. It raises EElXMLAdESError when no source is set
		/// or when the source does not fit the flag. Only the URIReference branch hashes through
		/// the reference itself and returns early; every other branch feeds Data to HashFunc at the
		/// end.
		/// </summary>
		public void ProcessIncludeData(short CanonicalizationMethod, SBHashFunction.TElHashFunction HashFunc)
		{
            string URI = null;
            byte[] Data = SBUtils.__Global.EmptyArray();
            SBXMLSec.TElXMLReference Reference = null;
            TElXMLDOMNode RootNode = null;
            try
            {
                // Non-empty URIData wins outright; canonicalization and the flag are not
                // consulted.
                if ((FURIData != null ? FURIData.Length : 0) > 0)
                {
                    Data = FURIData;
                }
                else if (FURINode != null)
                {
                    // Without referencedData, the node's outer XML is canonicalized with
                    // CanonicalizationMethod and hashed as UTF-8.
                    if (!(FReferencedData))
                    {
                        URI = FURINode.GetOuterXMLCanonical(CanonicalizationMethod);
                        Data = SBStrUtils.__Global.StrToUTF8(URI);
                    }
                    else
                    {
                         // With referencedData, the node must be an element (type 1), because it
                         // is parsed as a ds:Reference.
                         if (FURINode.NodeType != 1)
                         {
                            throw new EElXMLAdESError(726282, "Include has a wrong context.");
                         }
                         Reference = new TElXMLReference();
                         try
                         {
                             Reference.LoadFromXML(FURINode as TElXMLDOMElement);

                             // An empty Reference URI selects the whole document's root element as
                             // the data.
                             if ((Reference.URI != null ? (uint)Reference.URI.Length : 0) == 0)
                             {
                                 RootNode = FURINode.OwnerDocument.DocumentElement;
                             }
                             else if (SBXMLUtils.__Global.ExtractIdFromLocalURI(Reference.URI, out URI) && ((URI != null ? (uint)URI.Length : 0) > 0))
                             {
                                 // A local URI such as "#obj1" is reduced to its id and resolved
                                 // by element id within the owning document.
                                 RootNode = SBXMLUtils.__Global.FindElementById(FURINode.OwnerDocument.DocumentElement, URI);
                             }
                             // The context stays null when the URI is neither empty nor a
                             // resolvable local id, and error 725505 is raised.
                             if (RootNode == null)
                             {
                                 throw new EElXMLAdESError(725505, "Reference requires a context");
                             }
                             // The reference's transform chain, applied to the resolved element,
                             // produces the bytes to hash.
                             Data = Reference.TransformChain.TransformData(RootNode, CanonicalizationMethod);
                         }
                         finally
                         {
                             object T = Reference;
                             SBUtils.__Global.FreeAndNil(ref T);
                             Reference = ((TElXMLReference)(T));
                         }
                    }
                }
                else if (FURIReference != null)
                {
                        // A URIReference source is accepted only together with referencedData;
                        // otherwise error 726282 is raised.
                        if (!(FReferencedData))
                        {
                            throw new EElXMLAdESError(726282, "Include has a wrong context.");
                        }
                        // The reference updates HashFunc itself, so the method returns here and
                        // skips the common Update below.
                        FURIReference.ProcessData(HashFunc, CanonicalizationMethod);
                        return;
                }
                else
                {
                    // None of URIData, URINode or URIReference is set, so there is nothing to
                    // hash.
                    throw new EElXMLAdESError(726281, "Include require context.");
                }
                // Empty data, for example canonical output of zero length, leaves the hash state
                // unchanged.
                if ((Data != null ? Data.Length : 0) > 0)
                {
                    HashFunc.Update(Data, 0, Data != null ? Data.Length : 0);
                }
            }
            finally
            {
                SBUtils.__Global.ReleaseArray(ref Data);
                SBUtils.__Global.ReleaseString(ref URI);
            }
		}

		
		public bool ReferencedData
		{
			get 
			{
				return FReferencedData;
			}
			set
			{
				FReferencedData = value;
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

		
		public byte[] URIData
		{
			get 
			{
				return FURIData;
			}
			set
			{
				FURIData = value;
			}
		}

		
		public SBXMLCore.TElXMLDOMNode URINode
		{
			get 
			{
				return FURINode;
			}
			set
			{
				FURINode = value;
			}
		}

		
		public SBXMLSec.TElXMLReference URIReference
		{
			get 
			{
				return FURIReference;
			}
			set
			{
				FURIReference = value;
			}
		}

		public class MetaClass : TElXMLAdESElement.MetaClass
		{
			internal static readonly TElXMLInclude.MetaClass fInstance = new TElXMLInclude.MetaClass();

			public MetaClass() { }

			public static TElXMLInclude.MetaClass Instance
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
					return typeof(TElXMLInclude);
				}
			}

			public object @new(short AVersion)
			{
				return new TElXMLInclude(AVersion);
			}

			public object @new(short AVersion, string AName)
			{
				return new TElXMLInclude(AVersion, AName);
			}

			public override object @new(short AVersion, string AName, bool SupportedV141)
			{
				return new TElXMLInclude(AVersion, AName, SupportedV141);
			}
		}

		public override TElXMLAdESElement.MetaClass GetMetaClass() 
		{ 
			return TElXMLInclude.MetaClass.fInstance; 
		}
	}

	
	/// <summary>
	/// Ordered, owning list of include descriptors. It has the same Add, Insert, Delete and Clear
	/// rules as the timestamp list: Delete, Clear and Destroy free the removed entries.
	/// </summary>
	internal class TElXMLIncludeList : SBUtils.TSBDisposableBase
	{
		protected System.Collections.ArrayList FIncludes = null;

		protected int GetCount()
		{
            return FIncludes.Count;
		}

		/// <summary>
		/// Range-checked access; an index outside 0 to Count - 1 raises EElXMLAdESError 724995.
		/// </summary>
		protected TElXMLInclude GetInclude(int Index)
		{
            TElXMLIncludeList t = this;

            TElXMLInclude result;
            if ((Index >= 0) && (Index < t.Count))
            {
                result = (FIncludes[Index - 0] as TElXMLInclude);
                return result;
            }
            else
            {
                throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
            }
		}

		public TElXMLIncludeList()
		{
			FIncludes = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Clear frees every include before the backing list itself is freed.
		/// </summary>
		public override void Destroy()
		{
            TElXMLIncludeList t = this;
            t.Clear();
            object T = FIncludes;
            SBUtils.__Global.FreeAndNil(ref T);
            FIncludes = ((System.Collections.ArrayList)(T));
            base.Destroy();
		}

		/// <summary>
		/// Returns the new position, or -1 when AInclude is null, in which case nothing is stored.
		/// </summary>
		public int Add(TElXMLInclude AInclude)
        {
            int result;
            if (AInclude != null)
            {
                result = FIncludes.Add(AInclude);

            }
            else
            {
                result = (-1);
            }
            return result;
		}

		public void Insert(int Index, TElXMLInclude AInclude)
		{
            FIncludes.Insert(Index, AInclude);
		}

		/// <summary>
		/// Frees the include, then removes its slot, so indexes of later entries shift down by one.
		/// </summary>
		public void Delete(int Index)
		{
            TElXMLIncludeList t = this;
            if ((Index >= 0) && (Index < t.Count))
            {
                (FIncludes[Index - 0] as TElXMLInclude).Free();
                FIncludes.RemoveAt(Index - 0);
            }
            else
            {
                throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
            }
		}

		/// <summary>
		/// iza equals Count - 1. An empty list skips the loop; otherwise each include is freed and
		/// nulled before the list is emptied.
		/// </summary>
		public void Clear()
		{
            int i;
            int iza = FIncludes.Count - 1 - (0) + 1 - 1;
            for (i = 0; (i <= iza); i++)
            {
                (FIncludes[i - (0)] as TElXMLInclude).Free();
                FIncludes[i - (0)] = null;
            }
            FIncludes.Clear();
		}

		public int Count
		{
			get 
			{
                TElXMLIncludeList t = this;
                return t.GetCount();
			}
		}

		/// <summary>
		/// Read-only indexer exposed under the name "Includes", returning entries through the
		/// bounds-checked GetInclude.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Includes")]
        public TElXMLInclude this[int Index]
		{
			get 
			{
                TElXMLIncludeList t = this;
                return t.GetInclude(Index);
			}
		}
	}
}
