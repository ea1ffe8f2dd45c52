/*
 * Keeps an ordered list of TElXMLEncapsulatedPKIData items that it owns: Delete and Clear call
 * Free on the items they remove, and Destroy clears the items before freeing the list itself.
 * Assign rebuilds the list from copies of another list's items, each created for the given
 * version. The indexer and Delete throw on an index outside 0..Count-1, and Add ignores null,
 * returning -1.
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
/// Collection of encapsulated PKIData values.
/// </summary>
internal class TElXMLEncapsulatedPKIDataList : SBUtils.TSBDisposableBase {
    
    protected ArrayList FPKIDatas;
    
    protected int GetCount() {
        return FPKIDatas.Count;
    }
    
    protected TElXMLEncapsulatedPKIData GetPKIData(int Index) {
        if ((Index >= 0) 
                    && (Index < Count)) {
            return (FPKIDatas[Index] as TElXMLEncapsulatedPKIData);
        }
        else {
            throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
        }
    }
    
    public TElXMLEncapsulatedPKIDataList() {
        FPKIDatas = new ArrayList();
    }
    
    public override void Destroy() {
        Clear();
        object O;

        O = FPKIDatas;
        SBUtils.__Global.FreeAndNil(ref O);
        FPKIDatas = ((ArrayList)O);
        base.Destroy();
    }
    
    public void Assign(TElXMLEncapsulatedPKIDataList Source, short AVersion) {
        Clear();
        // The loop runs once per source item: for 3 items, i becomes 3 and _i takes 0, 1 and 2; an
        // empty source skips the loop and leaves this list empty.
        int i = Source.FPKIDatas.Count - 1;
        int _i = 0;
        if (_i <= i) {
            i = i + 1;
            do {
                // Each copy is a new object built with AVersion and filled by Assign, so this list
                // never holds the same item objects as Source.
                TElXMLEncapsulatedPKIData PKIData = new TElXMLEncapsulatedPKIData(AVersion);
                PKIData.Assign((Source.FPKIDatas[_i] as TElXMLEncapsulatedPKIData));
                FPKIDatas.Add(PKIData);
                _i = _i + 1;
            }
            while (_i != i);
        }
    }
    
    public int Add(TElXMLEncapsulatedPKIData APKIData) {
        return (APKIData != null) ? FPKIDatas.Add(APKIData) : -1;
    }
    
    public void Insert(int Index, TElXMLEncapsulatedPKIData APKIData) {
        FPKIDatas.Insert(Index, APKIData);
    }
    
    public void Delete(int Index) {
        if ((Index >= 0) 
                    && (Index < Count)) {
            (FPKIDatas[Index] as TElXMLEncapsulatedPKIData).Free();
            FPKIDatas.RemoveAt(Index);
        }
        else {
            throw new EElXMLAdESError(724995, "Index out of bounds ({0}).", Index);
        }
    }
    
    public virtual void Clear() {
        // The null check lets Clear return early when there is no list to walk.
        if (FPKIDatas == null) {
            return;
        }
        int i = FPKIDatas.Count - 1;
        int _i = 0;
        if (_i <= i) {
            i = i + 1;
            do {
                (FPKIDatas[_i] as TElXMLEncapsulatedPKIData).Free();
                FPKIDatas[_i] = null;
                _i = _i + 1;
            }
            while (_i != i);
        }
        FPKIDatas.Clear();
    }

    public int Count {
        get {
            return GetCount();
        }
    }
    
    [IndexerName("PKIData")]
    public TElXMLEncapsulatedPKIData this[int Index] {
        get {
            return GetPKIData(Index);
        }
    }
}
}
