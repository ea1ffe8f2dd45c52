// Stands in for the unit SBCookieMgr, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCookieMgr
{
	internal partial class __Global
	{
		/// <summary>
		/// Throws NotImplementedException on every call instead of returning a match result.
		/// </summary>
		public static bool DomainsMatch(string a1, object a2, object a3) => throw new System.NotImplementedException();
	}

	internal partial class TElCookie
	{
		public TElCookie() { }
		public int Included;
		public dynamic Domain;
		public bool HostOnly;
		public string Path;
		public string Port;
		public int FIncluded;
		public bool FHostOnly;
		public bool Persistent;
		/// <summary>
		/// Every TElCookie method throws NotImplementedException; only the plain fields hold
		/// values.
		/// </summary>
		public void LoadFromXMLNode(global::SBXMLCore.TElXMLDOMElement a1) => throw new System.NotImplementedException();
		public bool Discard;
		public dynamic Expires;
		public void SaveToXMLNode(global::SBXMLCore.TElXMLDOMElement a1) => throw new System.NotImplementedException();
		public bool Secure;
		public int Format;
		public string AssembleClientCookie(int a1) => throw new System.NotImplementedException();
		public void ParseServerCookie(object a1, global::System.DateTime a2, ref bool a3) => throw new System.NotImplementedException();
		public global::SBCookieMgr.TElCookie Clone() => throw new System.NotImplementedException();
		public void Assign(object a1) => throw new System.NotImplementedException();
		public dynamic Name;
		public byte[] SHA1KeyHash;
		public global::SBXMLWSSCore.TElXMLWSSESecurityTokenReference SubjectKeyIdentifier;
		public global::SBXMLWSSCore.TElXMLWSSESecurityTokenReference AuthorityKeyIdentifier;
	}

}
