// Stands in for the unit SBStringList, which the repo lacks: only what the SB*/cs* code calls.
namespace SBStringList
{
	internal partial class TElStringList
	{
		public TElStringList() { }
		/// <summary>
		/// Count is a plain field that nothing here updates, because Add, Insert, Clear and
		/// RemoveAt all throw, so it stays zero.
		/// </summary>
		public int Count;
		public string this[int i] { get => throw new System.NotImplementedException(); set { } }
		public string Text;
		public void Clear() => throw new System.NotImplementedException();
		public void Assign(global::SBStringList.TElStringList a1) => throw new System.NotImplementedException();
		public string Value(string a1) => throw new System.NotImplementedException();
		public void Insert(int a1, string a2) => throw new System.NotImplementedException();
		public void SetValue(string a1, string a2) => throw new System.NotImplementedException();
		public void Add(object a1) => throw new System.NotImplementedException();
		public void RemoveAt(int a1) => throw new System.NotImplementedException();
		public global::SBConstants.TNotifyEvent OnChange;
		public void BeginUpdate() => throw new System.NotImplementedException();
		public void EndUpdate() => throw new System.NotImplementedException();
		public int IndexOf(string a1) => throw new System.NotImplementedException();
	}

	internal partial class TElStringTokenizer
	{
		public TElStringTokenizer() { }
		public string Delimiters;
		public char OpeningQuote;
		public char ClosingQuote;
		public bool TrimQuotes;
		public bool TrimSpaces;
		public bool ReturnEmptyTokens;
		public object SourceString;
		public global::SBStringList.TElStringList GetAll() => throw new System.NotImplementedException();
		public bool GetNext(ref string a1) => throw new System.NotImplementedException();
		public void GetAll(global::SBStringList.TElStringList a1) => throw new System.NotImplementedException();
	}

	internal partial class TElXMLRDNCompatibilityMode
	{
		public TElXMLRDNCompatibilityMode() { }
		public static global::SBStringList.TElXMLRDNCompatibilityMode RFC;
		public static global::SBStringList.TElXMLRDNCompatibilityMode X500;
		public static global::SBStringList.TElXMLRDNCompatibilityMode Custom;
	}

	internal partial class TSBDisposableObjectList
	{
		public TSBDisposableObjectList() { }
	}

	internal partial class TSBObjectList
	{
		public TSBObjectList() { }
		/// <summary>
		/// As in TElStringList, Count stays zero because every list method here throws.
		/// </summary>
		public int Count;
		public global::SBStreams.TElDataStream this[int i] { get => throw new System.NotImplementedException(); set { } }
		public void Clear() => throw new System.NotImplementedException();
		public void RemoveAt(int a1) => throw new System.NotImplementedException();
		public void Add(global::SBStreams.TElDataStream a1) => throw new System.NotImplementedException();
		public void Insert(int a1, global::SBStreams.TElDataStream a2) => throw new System.NotImplementedException();
	}

}
