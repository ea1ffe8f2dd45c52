// Stands in for the unit SBHTTPAuth, which the repo lacks: only what the SB*/cs* code calls.
namespace SBHTTPAuth
{
	internal partial class __Global
	{
		/// <summary>
		/// Each of the six authorization calls throws NotImplementedException instead of building
		/// or clearing the authorization state, and secInit starts false.
		/// </summary>
		public __Global() { }
		public static bool secInit;
		public static void ValidateSecPacks(global::SBStringList.TElStringList a1) => throw new System.NotImplementedException();
		public static bool AddAuthorizationHeader(ref string a1, string a2, string a3, string a4, string a5, ref bool a6, bool a7, ref global::SBHTTPAuth.AUTH_SEQ a8) => throw new System.NotImplementedException();
		public static void InitAuthLib() => throw new System.NotImplementedException();
		public static void AuthTerm(ref global::SBHTTPAuth.AUTH_SEQ a1) => throw new System.NotImplementedException();
		public static void ClearAuthSeq(ref global::SBHTTPAuth.AUTH_SEQ a1) => throw new System.NotImplementedException();
		public static void AuthInit(ref global::SBHTTPAuth.AUTH_SEQ a1) => throw new System.NotImplementedException();
	}

	internal partial class AUTH_SEQ
	{
		public AUTH_SEQ() { }
		public string RequestURI;
		public int RequestMethod;
		public string cRequest;
	}

	internal delegate void TSBHTTPHeadersEvent(global::SBHTTPSClient.TElHTTPSClient a0, global::SBStringList.TElStringList a1);

	internal enum TSBHTTPKeepAlivePolicy
	{
		kapPreferKeepAlive,
		kapStandardDefined,
		kapStandardDefinedNoClose,
		kapCloseAlways
	}

	internal enum TSBHTTPMultipartMode
	{
		mmRelated,
		mmForm
	}

	internal enum TSBHTTPVersion
	{
		hvHTTP10,
		hvHTTP11
	}

}
