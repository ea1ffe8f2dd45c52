/*
 * Keeps an ordered list of TElXMLHashDataInfo items that it owns: Delete and Clear call Free on
 * each item they remove, and Destroy clears the items before freeing the list. Add skips null and
 * returns -1, and otherwise returns the new index. The indexer and Delete throw on an index
 * outside 0..Count-1.
 */
namespace SBXMLAdES {
using SBUtils;
using SBXMLAdEST;
using SBXMLDefs;
using SBXMLCore;
using SBStrUtils;
using SBXMLUtils;
using System;
using System.Collections;
using System.Runtime.CompilerServices;

/// <summary>
/// Collection of HashDataInfo elements.
/// </summary>
internal class TElXMLHashDataInfoList : SBUtils.TSBDisposableBase {
    
    protected ArrayList FHashes;
    
    protected int GetCount() {
        return FHashes.Count;
    }
    
    protected TElXMLHashDataInfo GetHashDataInfo(int Index) {
        if ((Index >= 0) 
                    && (Index < Count)) {
            return (FHashes[Index] as TElXMLHashDataInfo);
        }
        else {
            throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
        }
    }
    
    public TElXMLHashDataInfoList() {
        FHashes = new ArrayList();
    }
    
    public override void Destroy() {
        Clear();
        object O;

        O = FHashes;
        SBUtils.__Global.FreeAndNil(ref O);
        FHashes = (O as ArrayList);
        base.Destroy();
    }
    
    public int Add(TElXMLHashDataInfo AHashDataInfo) {
        return (AHashDataInfo != null) ? FHashes.Add(AHashDataInfo) : -1;
    }
    
    public void Insert(int Index, TElXMLHashDataInfo AHashDataInfo) {
        // The item is stored as given, and the list then owns and frees it like any other.
        FHashes.Insert(Index, AHashDataInfo);
    }
    
    public void Delete(int Index) {
        if ((Index >= 0) 
                    && (Index < Count)) {
            (FHashes[Index] as TElXMLHashDataInfo).Free();
            FHashes.RemoveAt(Index);
        }
        else {
            throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
        }
    }
    
    public void Clear() {
        // Frees the items front to back: with 2 items, i becomes 2 and _i runs 0 and 1; with none
        // the loop is skipped and only the list is cleared.
        int i = FHashes.Count - 1;
        int _i = 0;
        if (_i <= i) {
            i = i + 1;
            do {
                (FHashes[_i] as TElXMLHashDataInfo).Free();
                FHashes[_i] = null;
                _i = _i + 1;
            }
            while (_i != i);
        }
        FHashes.Clear();
    }

    public int Count {
        get {
            return GetCount();
        }
    }
    
    [IndexerName("HashDataInfo")]
    public TElXMLHashDataInfo this[int Index] {
        get {
            return GetHashDataInfo(Index);
        }
    }
}
}
