/*
 * Shared base for the decryption transforms. It holds the except list, the key data and the
 * OnKeyData handler, and supplies the element lookup that the derived transforms decrypt from.
 * GetEncryptedDataElements selects the xenc:EncryptedData elements and drops any whose Id, id or
 * ID attribute matches the id taken from a '#'-prefixed except URI. LoadFromXML and SaveToXML read
 * and write the excepts as Except child elements. The transform owns its excepts, and both Delete
 * and ClearDecryptionExcept free them. Creating an instance through the MetaClass always throws,
 * since the class is abstract.
 */
namespace SBXMLEnc
{

using System;

internal abstract class TElXMLCustomDecryptionTransform : SBXMLTransform.TElXMLTransform
{

    /// <summary>
    /// Except entries (TElXMLDecryptionExcept) owned by this transform; both removal paths, Delete
    /// and ClearDecryptionExcept, free the entry.
    /// </summary>
    protected internal System.Collections.ArrayList FExcepts;

    /// <summary>
    /// Key handed to every decryptor before its first attempt; the derived transforms use it as the
    /// key-encryption key or the data key, depending on the decryptor's EncryptKey flag.
    /// </summary>
    protected internal SBXMLSec.TElXMLKeyInfoData FKeyData;

    /// <summary>
    /// Consulted after each failed decryption attempt for another key; its boolean result decides
    /// whether retrying continues.
    /// </summary>
    protected internal TSBXMLDecryptKeyDataEvent FOnKeyData;

    /// <summary>
    /// Frees each entry and nulls its slot before emptying the list, so no freed entry stays
    /// reachable through FExcepts.
    /// </summary>
    protected internal void ClearDecryptionExcept()
    {
        var __this = this;
        object LTemp;
        int I;
        int _stop1 = (FExcepts.Count - 1);
        for (I = 0; I <= _stop1; I++) {
            (__this.FExcepts[I] as TElXMLDecryptionExcept).Free();
            LTemp = null;
            __this.FExcepts[I] = LTemp;
        }
        __this.FExcepts.Clear();
    }

    protected internal int GetCount()
    {
        return FExcepts.Count;
    }

    /// <summary>
    /// Returns a new node set that the caller must free. The XPath '//xenc:EncryptedData' starts at
    /// the document root, so the candidates are not limited to Node's own subtree.
    /// </summary>
    protected internal SBXMLCore.TElXMLNodeSet GetEncryptedDataElements(SBXMLCore.TElXMLDOMNode Node)
    {
        string ExceptURI;
        SBXMLCore.TElXMLNamespaceMap NamespaceMap;
        var __this = this;
        ExceptURI = null;
        SBXMLCore.TElXMLNodeSet __fresult = default(SBXMLCore.TElXMLNodeSet);
        object LTemp;
        int I;
        int K;
        NamespaceMap = new SBXMLCore.TElXMLNamespaceMap();
        try {
            NamespaceMap.AddNamespace("xenc", "http://www.w3.org/2001/04/xmlenc#");
            __fresult = Node.SelectNodes("//xenc:EncryptedData", NamespaceMap);
            // A null query result is returned as it is, without the except filter.
            if (__fresult == null)
                return __fresult;

            for (I = 0; I <= FExcepts.Count - 1; I++) {
                ExceptURI = (__this.FExcepts[I] as TElXMLDecryptionExcept).URI;
                // An except URI that is null, empty or does not start with '#' (35) is ignored.
                if ((ExceptURI == null) || (ExceptURI.Length == 0) || (ExceptURI[0] != 35)) {
                    continue;
                }

                // The out argument replaces ExceptURI with the extracted id; if extraction fails
                // or gives an empty id, the except is skipped.
                if ((SBXMLUtils.__Global.ExtractIdFromLocalURI(ExceptURI, out ExceptURI) && (ExceptURI != null) ? ExceptURI.Length : (int)0) > 0) {
                    // Walks backwards so that Delete(K) never shifts an element that has not been
                    // checked yet.
                    for (K = __fresult.Count - 1; K >= 0; K--) {
                        if (__fresult[K].NodeType == 1) {
                            SBXMLCore.TElXMLDOMElement LNodeToDelete = __fresult[K] as SBXMLCore.TElXMLDOMElement;
                            // The Id, id and ID spellings are all tried, so a match in any one of
                            // them excludes the element.
                            if ((LNodeToDelete["Id"] == ExceptURI) || (LNodeToDelete["id"] == ExceptURI) || (LNodeToDelete["ID"] == ExceptURI)) {
                                __fresult.Delete(K);
                            }

                        }

                    }

                }

            }

            return __fresult;
        }
        finally {
            // Runs after either return above, so the namespace map and the string are released on
            // every exit.
            LTemp = NamespaceMap;
            SBUtils.__Global.FreeAndNil(ref LTemp);
            NamespaceMap = (SBXMLCore.TElXMLNamespaceMap)LTemp;
            SBUtils.__Global.ReleaseString(ref ExceptURI);
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public TElXMLDecryptionExcept GetExcept(int Index)
    {
        TElXMLDecryptionExcept __fresult = default(TElXMLDecryptionExcept);
        // An out-of-range index raises transform error 724995 instead of a list exception.
        if ((Index >= 0) && (Index < FExcepts.Count)) {
            __fresult = FExcepts[Index] as TElXMLDecryptionExcept;
        }
        else {
            throw new SBXMLDefs.EElXMLTransformError(724995, "Index out of bounds ({0}).", Index);
        }

        return __fresult;
    }

    public TElXMLCustomDecryptionTransform()
    {
        FTransformProperties = new SBUtils.TElSet();
        FExcepts = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Frees the excepts first, then the list, then the base state.
    /// </summary>
    public override void Destroy()
    {
        var __this = this;
        object LTemp;
        __this.ClearDecryptionExcept();
        LTemp = FExcepts;
        SBUtils.__Global.FreeAndNil(ref LTemp);
        FExcepts = (System.Collections.ArrayList)LTemp;
        base.Destroy();
    }

    /// <summary>
    /// Loads the base settings, then appends one except for each direct Except child from its Id
    /// and URI attributes; entries already held are kept. Only the local name is compared, so the
    /// child's namespace is not checked. Text (type 3) and type 8 children are skipped, and any
    /// other child node throws 725009.
    /// </summary>
    public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
    {
        SBXMLCore.TElXMLDOMNode Node;
        SBXMLCore.TElXMLDOMElement NodeElement;
        var __this = this;
        base.LoadFromXML(Element);
        Node = Element.FirstChild;
        for (; ; ) {
            if (!(Node != null))
                break;

            if ((Node.NodeType == 1) && (Node.LocalName == "Except")) {
                NodeElement = Node as SBXMLCore.TElXMLDOMElement;
                __this.Add(NodeElement["Id"], NodeElement["URI"]);
            }
            else if ((Node.NodeType != 3) && (Node.NodeType != 8))
                throw new SBXMLDefs.EElXMLTransformError(725009, "Invalid XML element.");

            Node = Node.NextSibling;
        }

    }

    /// <summary>
    /// Writes each except as an Except element in the decrypt namespace under the base element. Id
    /// is written only when it is non-empty, URI always. With a Formatter the element is added
    /// through AppendElement, otherwise through AppendChild.
    /// </summary>
    public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
    {
        SBXMLCore.TElXMLDOMElement Result;
        SBXMLCore.TElXMLDOMElement ExceptNode;
        TElXMLDecryptionExcept ExceptElement;
        var __this = this;
        Result = base.SaveToXML(Document, Formatter);
        int I;
        int _stop1 = (__this.Count - 1);
        for (I = 0; I <= _stop1; I++) {
            ExceptNode = Document.CreateElementNS("http://www.w3.org/2002/07/decrypt#", "Except");
            ExceptElement = FExcepts[I] as TElXMLDecryptionExcept;
            if ((ExceptElement.ID != null ? ExceptElement.ID.Length : (int)0) > 0) {
                ExceptNode["Id"] = ExceptElement.ID;
            }

            ExceptNode["URI"] = ExceptElement.URI;
            if (Formatter != null) {
                Formatter.AppendElement(Result, ExceptNode);
            }
            else {
                Result.AppendChild(ExceptNode);
            }

        }

        return Result;
    }

    /// <summary>
    /// Returns the new index, or -1 with nothing stored when AExcept is null.
    /// </summary>
    public int Add(TElXMLDecryptionExcept AExcept)
    {
        int __fresult = default(int);
        if (AExcept != null) {
            __fresult = FExcepts.Add(AExcept);
        }
        else {
            __fresult = -1;
        }

        return __fresult;
    }

    public int Add(string ExceptID, string ExceptURI)
    {
        TElXMLCustomDecryptionTransform __this = this;
        TElXMLDecryptionExcept Except = new TElXMLDecryptionExcept();
        Except.ID = ExceptID;
        Except.URI = ExceptURI;
        return __this.Add(Except);
    }

    /// <summary>
    /// Has no checks of its own; ArrayList.Insert throws ArgumentOutOfRangeException when Index is
    /// below 0 or above Count.
    /// </summary>
    public void Insert(int Index, TElXMLDecryptionExcept AExcept)
    {
        FExcepts.Insert(Index, AExcept);
    }

    /// <summary>
    /// Frees the entry and then removes it; an out-of-range index throws 724995.
    /// </summary>
    public void Delete(int Index)
    {
        if (Index >= 0 && Index < FExcepts.Count) {
            (FExcepts[Index] as TElXMLDecryptionExcept).Free();
            FExcepts.RemoveAt(Index);
        }
        else {
            throw new SBXMLDefs.EElXMLTransformError(724995, "Index out of bounds ({0}).", Index);
        }

    }

    /// <summary>
    /// Resets the base state, then frees every except.
    /// </summary>
    public override void Clear()
    {
        var __this = this;
        base.Clear();
        __this.ClearDecryptionExcept();
    }

    public int Count
    {
        get
        {
            TElXMLCustomDecryptionTransform __this = this;
            return __this.GetCount();
        }
    }

    /// <summary>
    /// Read-only indexer exposed under the name Excepts; the range check happens in GetExcept.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("Excepts")]
    public TElXMLDecryptionExcept this[int Index]
    {
        get
        {
            TElXMLCustomDecryptionTransform __this = this;
            return __this.GetExcept(Index);
        }
    }

    public SBXMLSec.TElXMLKeyInfoData KeyData
    {

        get
        {
            return FKeyData;
        }

        set
        {
            FKeyData = value;
        }
    }

    /// <summary>
    /// Handlers are chained with Delegate.Combine. With several attached, Invoke returns the last
    /// handler's result, and that is the value the retry loops test.
    /// </summary>
    public event TSBXMLDecryptKeyDataEvent OnKeyData
    {

        add
        {
            FOnKeyData = System.Delegate.Combine(FOnKeyData, value) as TSBXMLDecryptKeyDataEvent;
        }

        remove
        {
            FOnKeyData = System.Delegate.Remove(FOnKeyData, value) as TSBXMLDecryptKeyDataEvent;
        }
    }

    public override SBXMLTransform.TElXMLTransform.MetaClass GetMetaClass()
    {
        return TElXMLCustomDecryptionTransform.MetaClass.fInstance;
    }

    public class MetaClass : SBXMLTransform.TElXMLTransform.MetaClass
    {

        internal static readonly TElXMLCustomDecryptionTransform.MetaClass fInstance;

        static MetaClass()
        {
            {
                fInstance = new TElXMLCustomDecryptionTransform.MetaClass();
            }
        }

        public static TElXMLCustomDecryptionTransform.MetaClass Instance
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
                return typeof(TElXMLCustomDecryptionTransform);
            }
        }

        /// <summary>
        /// The class is abstract, so creating an instance through the metaclass always throws.
        /// </summary>
        public override object @new()
        {
            throw new System.Exception("abstract method");
        }
    }
}

}
