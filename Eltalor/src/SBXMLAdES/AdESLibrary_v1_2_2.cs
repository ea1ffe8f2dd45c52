/*
 * Models a XAdES timestamp element that can be read from and written to an XML DOM, filled by a
 * timestamping service, and checked against a stored token. Stamping and checking both feed every
 * Include, in list order, through one hash function using the same canonicalization method, so the
 * includes and the method must match between the two steps. The EncapsulatedTimeStamp and
 * XMLTimeStamp children are created only when first needed, and Destroy or Clear frees them. A
 * typed list of these timestamps and a list of TSP clients that may own and free its items
 * complete the code.
 */
using System;
using SBConstants;
using SBXMLCore;
using SBBase64;
using SBTypes;
using SBUtils;
using CAPI;
using SBAlgorithmIdentifier;
using SBDateTime;
using SBUtilsCore;
using SBHashFunction;
using SBStrUtils;
using SBCustomCertificate;
using SBX509;
using SBASN1Tree;
using SBSignedMessage;
using SBCMSUtils;
using SBEncryptedMessage;
using SBTSPClient;
using System.Collections;
using SBCMSMessage;
using SBConfigurationStorage;
using System.Runtime.CompilerServices;
using SBMessageAttributes;
using SBRDN;
using SBCryptoProv;
using SBXMLSec;
using SBXMLDefs;
using SBSimpleStr;
using SBXMLUtils;

namespace SBXMLAdES
{
internal class TElXMLTimestamp_v1_2_2 : TElXMLCustomTimestamp
{
    /// <summary>
    /// Factory that lets generic code create this timestamp class from a version, element name and
    /// flag; the single fInstance is built once in the static constructor and is what GetMetaClass
    /// returns.
    /// </summary>
    new public class MetaClass : TElXMLCustomTimestamp.MetaClass
    {
        internal static readonly TElXMLTimestamp_v1_2_2.MetaClass fInstance;

        public MetaClass()
        {
        }

        public new object @new(short AVersion)
        {
            return new TElXMLTimestamp_v1_2_2(AVersion);
        }

        public new object @new(short AVersion, String AName)
        {
            return new TElXMLTimestamp_v1_2_2(AVersion, AName);
        }

        public override object @new(short AVersion, String AName, bool SupportedV141)
        {
            return new TElXMLTimestamp_v1_2_2(AVersion, AName, SupportedV141);
        }

        public new static TElXMLTimestamp_v1_2_2.MetaClass Instance
        {
            get => fInstance;
        }


        public override Type ActualType
        {
            get => typeof(TElXMLTimestamp_v1_2_2);
        }

        static MetaClass()
        {
            fInstance = new TElXMLTimestamp_v1_2_2.MetaClass();
        }
    }

    /// <summary>
    /// Empty means no Id attribute: SaveToXML writes Id only when this string has at least one
    /// character.
    /// </summary>
    protected string FID;
    /// <summary>
    /// Numeric code that SBXMLUtils converts to and from an algorithm URI; 1 is the default set by
    /// the constructor, by Clear, and by LoadFromXML when no CanonicalizationMethod child exists.
    /// </summary>
    protected short FCanonicalizationMethod;
    /// <summary>
    /// Stays null until the property getter, LoadFromXML or Timestamp creates it; SaveToXML and
    /// GetTimestampInfo read the field directly, so a child that was never touched is simply
    /// absent.
    /// </summary>
    protected TElXMLEncapsulatedPKIData FEncapsulatedTimestamp;
    protected TElXMLAnyType FXMLTimestamp;
    protected TElXMLIncludeList FIncludes;
    /// <summary>
    /// Lazy getter behind the EncapsulatedTimestamp property: the first access creates the child
    /// with this object's version and keeps it, so the property never returns null.
    /// </summary>
    protected TElXMLEncapsulatedPKIData GetEncapsulatedTimestamp()
    {
        TElXMLEncapsulatedPKIData result;
        if (FEncapsulatedTimestamp == null)
        {
            result = FEncapsulatedTimestamp = new TElXMLEncapsulatedPKIData(FVersion, "EncapsulatedTimeStamp");
        }
        else
        {
            result = FEncapsulatedTimestamp;
        }

        return result;
    }

    /// <summary>
    /// Same lazy pattern as GetEncapsulatedTimestamp, for the XMLTimeStamp child.
    /// </summary>
    protected TElXMLAnyType GetXMLTimestamp()
    {
        TElXMLAnyType result;
        if (FXMLTimestamp == null)
        {
            result = FXMLTimestamp = new TElXMLAnyType(FVersion, "XMLTimeStamp");
        }
        else
        {
            result = FXMLTimestamp;
        }

        return result;
    }
	
    /// <summary>
    /// With no name given, the element is named "GenericTimeStamp" and the flag is false.
    /// </summary>
    public TElXMLTimestamp_v1_2_2(short AVersion) : this(AVersion, "GenericTimeStamp", false)
    {    
    }


    public TElXMLTimestamp_v1_2_2(short AVersion, String AName) : this(AVersion, AName, false)
    {    
    }


    public TElXMLTimestamp_v1_2_2(short AVersion, String AName, bool SupportedV141) : base(AVersion, AName, SupportedV141)
    {
        FID = SBXMLDefs.__Global.EmptyXMLString;
        FCanonicalizationMethod = 1;
        FIncludes = new TElXMLIncludeList();
        FEncapsulatedTimestamp = null;
        FXMLTimestamp = null;
    }


    /// <summary>
    /// Frees both lazy children and the include list, releases the Id string, then lets the base
    /// class clean up.
    /// </summary>
    public override void Destroy()
    {
        object Obj = FEncapsulatedTimestamp;
        SBUtils.__Global.FreeAndNil(ref Obj);
        FEncapsulatedTimestamp = (TElXMLEncapsulatedPKIData)Obj;
        Obj = FXMLTimestamp;
        SBUtils.__Global.FreeAndNil(ref Obj);
        FXMLTimestamp = (TElXMLAnyType)Obj;
        Obj = FIncludes;
        SBUtils.__Global.FreeAndNil(ref Obj);
        FIncludes = (TElXMLIncludeList)Obj;
        SBUtils.__Global.ReleaseString(ref FID);
        base.Destroy();
    }


    /// <summary>
    /// Keeps the include list object but empties it, and frees the lazy children so they read as
    /// null again and are recreated on next access.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        FID = SBXMLDefs.__Global.EmptyXMLString;
        FCanonicalizationMethod = 1;
        FIncludes.Clear();
        object Obj = FEncapsulatedTimestamp;
        SBUtils.__Global.FreeAndNil(ref Obj);
        FEncapsulatedTimestamp = (TElXMLEncapsulatedPKIData)Obj;
        Obj = FXMLTimestamp;
        SBUtils.__Global.FreeAndNil(ref Obj);
        FXMLTimestamp = (TElXMLAnyType)Obj;
    }


    /// <summary>
    /// Children that were never created count as empty; for example an object with an empty Id, no
    /// includes and an untouched EncapsulatedTimestamp returns true.
    /// </summary>
    public override bool IsEmpty()
    {
        return ((FID != null) ? FID.Length : 0) == 0 && ((FEncapsulatedTimestamp != null) ? FEncapsulatedTimestamp.IsEmpty() : true) && ((FXMLTimestamp != null) ? FXMLTimestamp.IsEmpty() : true) && FIncludes.Count == 0;
    }

    public override void LoadFromXML(TElXMLDOMElement Element)
    {
        // Clearing first keeps state from an earlier load or edit from mixing with the new
        // element.
        this.Clear();
        if (Element == null)
        {
            throw new EElXMLAdESError(725003, "No XML element available.");
        }

        // The local name is compared case-insensitively against FName, but the namespace URI must
        // match exactly.
        if (((Element is TElXMLDOMElement) ? (SBStrUtils.__Global.LowerCase((Element as TElXMLDOMElement).LocalName) != SBStrUtils.__Global.LowerCase(FName)) : true) || Element.NamespaceURI != FNamespaceURI)
        {
            throw new EElXMLAdESError(725009, "Invalid XML element.");
        }

        FXMLElement = Element;
        FID = Element["Id"];
        TElXMLDOMElement CanMethod = SBXMLSec.__Global.FindChildElementSig(Element, "CanonicalizationMethod");
        if (CanMethod != null)
        {
            // The Algorithm attribute URI is mapped to the numeric code that CheckTimestamp and
            // Timestamp pass to each include.
            FCanonicalizationMethod = SBXMLUtils.__Global.URIToCanonicalizationMethod(CanMethod["Algorithm"]);
        }
        else
        {
            FCanonicalizationMethod = 1;
        }

        TElXMLDOMElement encapstamp = SBXMLSec.__Global.FindChildElementXAdES(Element, "EncapsulatedTimeStamp", FNamespaceURI);
        if (!(encapstamp == null))
        {
            // Going through the property creates the child only when the matching element is
            // present.
            EncapsulatedTimestamp.LoadFromXML(encapstamp);
        }

        TElXMLDOMElement xmltimestamp = SBXMLSec.__Global.FindChildElementXAdES(Element, "XMLTimeStamp", FNamespaceURI);
        if (!(xmltimestamp == null))
        {
            XMLTimestamp.LoadFromXML(xmltimestamp);
        }

        // Only direct children are scanned; node type 1 is an element, and any element whose
        // lowercased local name is "include" is taken, whatever its namespace.
        for (SBXMLCore.TElXMLDOMNode i = Element.FirstChild; i != null; i = i.NextSibling)
        {
            if (i.NodeType == 1 && (SBStrUtils.__Global.LowerCase(i.LocalName) == "include"))
            {
                TElXMLInclude Incl = new TElXMLInclude(FVersion);
                // If an include fails to load it is freed and the error rethrown; includes already
                // added by earlier iterations stay in the list.
                try
                {
                    Incl.LoadFromXML(i as TElXMLDOMElement);
                    Includes.Add(Incl);
                }
                catch (Exception)
                {
                	object Obj = Incl;
                	SBUtils.__Global.FreeAndNil(ref Obj);
                	throw;
                }
            }
        }
    }

    /// <summary>
    /// Children are written in a fixed order: every Include, then CanonicalizationMethod, then
    /// EncapsulatedTimeStamp, then XMLTimeStamp. When a formatter is given, appending is delegated
    /// to it instead of calling AppendChild.
    /// </summary>
    public override TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter )
    {
        if (Document == null)
        {
            throw new EElXMLAdESError(725002, "No XML document available.");
        }
        TElXMLDOMElement Result = Document.CreateElementNS(FNamespaceURI, FName);
        // FXMLElement is pointed at the new element, as LoadFromXML does with the element it
        // reads.
        FXMLElement = Result;
        if (((FID != null) ? FID.Length : 0) > 0)
        {
            Result["Id"] = FID;
        }

        for (int i = 0; i <= FIncludes.Count - 1; i ++)
        {
            if (Formatter != null)
            {
	          Formatter.AppendElement(Result, FIncludes[i], Document);
            }
            else
            {
	          TElXMLDOMElement Child = FIncludes[i].SaveToXML(Document);
	          Result.AppendChild(Child);
            }
        }

        // CanonicalizationMethod is always written in the XML-DSig namespace, even when it holds
        // the default value.
        TElXMLDOMElement CanMethod = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "CanonicalizationMethod");
        CanMethod["Algorithm"] = SBXMLUtils.__Global.CanonicalizationMethodToURI(FCanonicalizationMethod);
        if (Formatter != null)
        {
	       Formatter.AppendElement(Result, CanMethod);
        }
        else
        {
	      Result.AppendChild(CanMethod);
        }

        // Children that are missing or empty are left out of the output.
        if (FEncapsulatedTimestamp != null && !FEncapsulatedTimestamp.IsEmpty())
        {
            if (Formatter != null)
            {
	           Formatter.AppendElement(Result, FEncapsulatedTimestamp, Document);
            }
            else
            {
	          TElXMLDOMElement ET = FEncapsulatedTimestamp.SaveToXML(Document);
	          Result.AppendChild(ET);
            }
        }

        if (FXMLTimestamp != null && !FXMLTimestamp.IsEmpty())
        {
            if (Formatter != null)
            {
	          Formatter.AppendElement(Result, FXMLTimestamp, Document);
            }
            else
            {
	          TElXMLDOMElement XT = FXMLTimestamp.SaveToXML(Document);
	          Result.AppendChild(XT);
            }
        }

        return Result;
    }


    /// <summary>
    /// Returns null when no encapsulated token was ever created; otherwise the stored token bytes
    /// are parsed by the shared ParseTimestampInfo helper.
    /// </summary>
    public override TElClientTSPInfo GetTimestampInfo()
    {
        TElClientTSPInfo Result = null;
        if (FEncapsulatedTimestamp == null)
        {
            return Result;
        }

        Result = __Global.ParseTimestampInfo(FEncapsulatedTimestamp.Data);
        return Result;
    }


    /// <summary>
    /// Reads the hash algorithm and digest from the token's message imprint, rehashes the includes
    /// in order with this object's canonicalization method, and returns true only if both digests
    /// have equal length and equal content.
    /// </summary>
    public override bool CheckTimestamp(TElClientTSPInfo Info, TElCustomCryptoProviderManager Manager, TElCustomCryptoProvider Prov )
    {
        bool Result = false;
        byte[] Hash = null;
        if (Info == null)
        {
            return Result;
        }

        int Alg = __Global.ParseTimestampMessageImprint(Info, ref Hash);
        // An algorithm of 0 from the imprint parser ends the check with false before any hashing
        // is done.
        if (Alg == 0)
        {
            return Result;
        }

        TElHashFunction HashFunc = new TElHashFunction(Alg, (TElCPParameters)null, Manager, Prov);
        byte[] ComputedHash = null;
        try
        {
            for (int i = 0; i <= FIncludes.Count - 1; i ++)
            {
	          FIncludes[i].ProcessIncludeData(FCanonicalizationMethod, HashFunc);
            }

            ComputedHash = HashFunc.Finish();
            // Lengths are compared first, so a 32-byte imprint against a 20-byte result gives
            // false without comparing content.
            Result = ((Hash != null) ? Hash.Length : 0) == ((ComputedHash != null) ? ComputedHash.Length : 0) && SBUtils.__Global.CompareContent(Hash, ComputedHash);
        }
        finally
        {
            object Obj = HashFunc;
            SBUtils.__Global.FreeAndNil(ref Obj);
            SBUtils.__Global.ReleaseArray(ref Hash);
            SBUtils.__Global.ReleaseArray(ref ComputedHash);
        }

        return Result;
    }


    /// <summary>
    /// Hashes the includes with the TSP client's own hash algorithm, sends the digest to the
    /// client, and stores the returned token in the encapsulated child only when the client reports
    /// 0.
    /// </summary>
    public override int Timestamp(TElCustomTSPClient TSPClient, TElCustomCryptoProviderManager Manager, TElCustomCryptoProvider Prov )
    {
        int Result = 0;
        byte[] Hash = null;
        if (FEncapsulatedTimestamp == null)
        {
            FEncapsulatedTimestamp = new TElXMLEncapsulatedPKIData(FVersion, "EncapsulatedTimeStamp");
        }
        
        // The old token is cleared before anything else, so it does not survive a missing client
        // or a failed request.
        SBUtils.__Global.SetLength(ref FEncapsulatedTimestamp.FData, 0);
        SBUtils.__Global.SetLength(ref Hash, 0);
        if (TSPClient == null)
        {
            return Result;
        }

        byte[] TSTInfo = null;
        try {
            // The algorithm comes from the client so that the digest matches what the service will
            // put in its imprint, which CheckTimestamp later reads back.
            int Alg = TSPClient.HashAlgorithm;
            TElHashFunction HashFunc = new TElHashFunction(Alg, (TElCPParameters)null, Manager, Prov );
            try
            {
                for (int i = 0; i <= FIncludes.Count - 1; i ++)
                {
                    FIncludes[i].ProcessIncludeData(FCanonicalizationMethod, HashFunc);
                }

                Hash = HashFunc.Finish();
            }
            finally
            {
                // The hash function is freed right after Finish, before the network request, even
                // if an include throws.
                object Obj = HashFunc;
                SBUtils.__Global.FreeAndNil(ref Obj);
            }

            Result = TSPClient.Timestamp(Hash, out _, out _, out TSTInfo);
            if (Result == 0)
            {
            	FEncapsulatedTimestamp.FData = TSTInfo;
            }
        }
        finally
        {
	       SBUtils.__Global.ReleaseArray(ref Hash);
	       SBUtils.__Global.ReleaseArray(ref TSTInfo);
        }

        return Result;
    }


    public String ID
    {
        get => FID;
        set => FID = value;
    }

    public short CanonicalizationMethod
    {
        get => FCanonicalizationMethod;
        set => FCanonicalizationMethod = value;
    }

    /// <summary>
    /// The setter replaces the field without freeing the previous object; whatever is assigned is
    /// then freed by this object's Destroy or Clear.
    /// </summary>
    public TElXMLEncapsulatedPKIData EncapsulatedTimestamp
    {
        get => GetEncapsulatedTimestamp();
        set => FEncapsulatedTimestamp = value;
    }

    public TElXMLAnyType XMLTimestamp
    {
        get => GetXMLTimestamp();
        set => FXMLTimestamp = value;
    }

    public TElXMLIncludeList Includes
    {
        get => FIncludes;
    }

    public override TElXMLAdESElement.MetaClass GetMetaClass()
    {
      return TElXMLTimestamp_v1_2_2.MetaClass.fInstance;
    }


}


/// <summary>
/// Typed view over the base class's FTimestamps list for timestamps of this layout.
/// </summary>
internal class TElXMLTimestampList_v1_2_2 : TElXMLCustomTimestampList
{
    protected TElXMLTimestamp_v1_2_2 GetTimestamp(int Index)
    {
        TElXMLTimestamp_v1_2_2 result;
        if (Index >= 0 && Index < Count)
        {
            // The cast gives null, not an error, if the slot holds a timestamp of another class.
            result = FTimestamps[Index] as TElXMLTimestamp_v1_2_2;
        }
        else
        {
            throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
        }

        return result;
    }

    /// <summary>
    /// A null timestamp is not stored, and the caller gets -1 in place of an index.
    /// </summary>
    public int Add(TElXMLTimestamp_v1_2_2 ATimestamp)
    {
        int result;
        if (ATimestamp != null)
        {
            result = FTimestamps.Add(ATimestamp);
        }
        else
        {
            result = -1;
        }

        return result;
    }


    /// <summary>
    /// Unlike Add, Insert passes the item and index straight to ArrayList.Insert, which accepts
    /// positions from 0 to Count.
    /// </summary>
    public void Insert(int Index, TElXMLTimestamp_v1_2_2 ATimestamp)
    {
        FTimestamps.Insert(Index, ATimestamp);
    }


    [IndexerName("Timestamp")]
    public TElXMLTimestamp_v1_2_2 this[int Index]
    {
        get => GetTimestamp(Index);
    }
}


/// <summary>
/// List of TSP clients; when created with AOwnItems true, Delete, Clear and Destroy free the
/// clients they remove.
/// </summary>
internal class TElCustomTSPClientList : TSBDisposableBase
{
    protected ArrayList FTSPClients;
    protected bool FOwnItems;
    protected int GetCount()
    {
        return FTSPClients.Count;
    }

    protected TElCustomTSPClient GetTSPClient(int Index)
    {
        TElCustomTSPClient result;
        if (Index >= 0 && Index < Count)
        {
            result = FTSPClients[Index] as TElCustomTSPClient;
        }
        else
        {
            // Index range is 0 to Count-1; anything else raises the same out-of-bounds error used
            // by the timestamp list.
            throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
        }

        return result;
    }

    public TElCustomTSPClientList(bool AOwnItems)
    {
        FTSPClients = new ArrayList();
        FOwnItems = AOwnItems;
    }


    /// <summary>
    /// Clear runs first so owned clients are freed while the list still holds them, then the list
    /// itself is freed.
    /// </summary>
    public override void Destroy()
    {
        Clear();
        object Obj = FTSPClients;
        SBUtils.__Global.FreeAndNil(ref Obj);
        FTSPClients = (ArrayList)Obj;
        base.Destroy();
    }


    /// <summary>
    /// Null clients are refused and -1 is returned, as in the timestamp list's Add.
    /// </summary>
    public int Add(TElCustomTSPClient ATSPClient)
    {
        int result;
        if (ATSPClient != null)
        {
            result = FTSPClients.Add(ATSPClient);
        }
        else
        {
            result = -1;
        }

        return result;
    }


    public void Insert(int Index, TElCustomTSPClient ATSPClient)
    {
        FTSPClients.Insert(Index, ATSPClient);
    }


    public void Delete(int Index)
    {
        if (Index >= 0 && Index < Count)
        {
            // An owned client is freed before its slot is removed; when items are not owned, the
            // caller keeps responsibility for them.
            if (FOwnItems)
            {
                (FTSPClients[Index] as TElCustomTSPClient).Free();
            }

            FTSPClients.RemoveAt(Index);
        }
        else
        {
            throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
        }
    }


    public void Clear()
    {
        if (FOwnItems)
        {
          for (int i = 0; i <= FTSPClients.Count - 1; i ++)
          {
            (FTSPClients[i] as TElCustomTSPClient).Free();
            // Each slot is set to null after its client is freed, so the list never holds a freed
            // client, even briefly before FTSPClients.Clear.
            FTSPClients[i] = null;
          }
        }

        FTSPClients.Clear();
    }


    public int Count
    {
        get => GetCount();
    }

    public bool OwnItems
    {
        get => FOwnItems;
    }

    [IndexerName("TSPClients")]
    public TElCustomTSPClient this[int Index]
    {
        get => GetTSPClient(Index);
    }
}
}
