/*
 * Owning list of TElXMLObject items. Clear, Delete and Destroy free the items they remove, while
 * Add and Insert ignore null. Indexed reads and Delete throw EElXMLSecurityError for an index
 * outside 0 to Count-1.
 */
namespace SBXMLSig {
internal class TElXMLObjectList : SBUtils.TSBDisposableBase  {
	protected internal System.Collections.ArrayList FObjects;
	
	protected internal int GetCount() {
		return FObjects.Count;
	}
	
	protected internal TElXMLObject GetObjects(int Index) {
		TElXMLObject result;
		if (Index >= 0 && Index < Count) {
			result = FObjects[Index] as TElXMLObject;
		}
		else {
			throw new SBXMLDefs.EElXMLSecurityError(724995, "Index out of bounds ({0}).", Index);
		}
		return result;
	}
	
	public TElXMLObjectList() {
		FObjects = new System.Collections.ArrayList();
	}
	
	public override void Destroy() {
		Clear();
		object objects = FObjects;
		SBUtils.__Global.FreeAndNil(ref objects);
		FObjects = (System.Collections.ArrayList) objects;
		base.Destroy();
	}
	
	/// <summary>
	/// Returns the new index, or -1 when AObject is null and nothing is added.
	/// </summary>
	public int Add(TElXMLObject AObject) {
		int index;
		if (AObject != null) {
			index = FObjects.Add(AObject);
		}
		else {
			index = -1;
		}
		return index;
	}
	
	/// <summary>
	/// Each object is freed, so a caller must not keep using objects taken from the list.
	/// </summary>
	public void Clear() {
		int count = FObjects.Count;
		for (int i = 0; i < count; i++) {
			(FObjects[i] as TElXMLObject).Free();
			FObjects[i] = null;
		}
		FObjects.Clear();
	}
	
	public void Delete(int Index) {
		if (Index >= 0 && Index < Count) {
			(FObjects[Index] as TElXMLObject).Free();
			FObjects.RemoveAt(Index);
		}
		else {
			throw new SBXMLDefs.EElXMLSecurityError(724995, "Index out of bounds ({0}).", Index);
		}
	}
	
	/// <summary>
	/// Index is not range-checked here. ArrayList.Insert accepts 0 to Count and throws
	/// ArgumentOutOfRangeException otherwise.
	/// </summary>
	public void Insert(int Index, TElXMLObject AObject) {
		if (AObject != null) {
			FObjects.Insert(Index, AObject);
		}
	}
	
	public int Count {
		get {
			return GetCount();
		}
	}

	[System.Runtime.CompilerServices.IndexerName("Objects")]
	public TElXMLObject this[int Index] {
		get {
			return GetObjects(Index);
		}
	}
	
	[System.Runtime.CompilerServices.SpecialName]
	public TElXMLObject get_ObjectsDefault(int Index) {
		return GetObjects(Index);
	}
} // TElXMLObjectList
} // SBXMLSig
