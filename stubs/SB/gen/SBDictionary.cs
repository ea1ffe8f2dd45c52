// Stands in for the unit SBDictionary, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDictionary
{
	internal partial class TElDictionary
	{
		public TElDictionary() { }
		public bool ContainsKey(string a1) => throw new System.NotImplementedException();
		public object GetItem(string a1) => throw new System.NotImplementedException();
		public void Add(string a1, string a2) => throw new System.NotImplementedException();
		public void Clear() => throw new System.NotImplementedException();
	}

	internal delegate void TSBProgressEvent(global::SBHTTPSClient.TElHTTPSClient a0, long a1, long a2, ref bool a3);

}
