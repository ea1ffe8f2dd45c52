// Stands in for the unit SBRDN, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRDN
{
	internal partial class __Global
	{
		/// <summary>
		/// The RDN helpers and the TElRelativeDistinguishedName methods all throw
		/// NotImplementedException, Count is a plain field, and the indexer setter drops its value.
		/// </summary>
		public __Global() { }
		public static bool NonstrictCompareRDNAsStrings(global::SBRDN.TElRelativeDistinguishedName a1, global::SBRDN.TElRelativeDistinguishedName a2) => throw new System.NotImplementedException();
		public static string GetRDNStringValue(global::SBRDN.TElRelativeDistinguishedName a1, int a2) => throw new System.NotImplementedException();
	}

	internal partial class EElNotImplementedError : global::System.Exception
	{
		public EElNotImplementedError() { }
		public EElNotImplementedError(string a1) { }
	}

	internal partial class TElRelativeDistinguishedName
	{
		public TElRelativeDistinguishedName() { }
		public void Free() => throw new System.NotImplementedException();
		public void Clear() => throw new System.NotImplementedException();
		public int Count;
		public void Assign(object a1) => throw new System.NotImplementedException();
		public void SaveToTag(global::SBASN1Tree.TElASN1ConstrainedTag a1) => throw new System.NotImplementedException();
		public byte[] get_OIDs(int a1) => throw new System.NotImplementedException();
		public int get_Tags(int a1) => throw new System.NotImplementedException();
		public byte[] this[int i] { get => throw new System.NotImplementedException(); set { } }
	}

}
