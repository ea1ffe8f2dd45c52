// Stands in for the unit SBOAuth2, which the repo lacks: only what the SB*/cs* code calls.
namespace SBOAuth2
{
	internal partial class TElOAuth2Client
	{
		/// <summary>
		/// Start, Refresh, Process, ApplyCustomParams, Activate and Receive all throw
		/// NotImplementedException, so no request fills the token or code fields.
		/// </summary>
		public TElOAuth2Client() { }
		public string AuthURL;
		public string ClientID;
		public string ClientSecret;
		public object GrantType;
		public string RedirectURL;
		public string Scope;
		public string State;
		public string TokenURL;
		public bool UseURLParams;
		public void ApplyCustomParams(global::SBStringList.TElStringList a1) => throw new System.NotImplementedException();
		public string RefreshToken;
		public global::SBOAuth2.TElOAuth2Request Refresh() => throw new System.NotImplementedException();
		public global::SBOAuth2.TElOAuth2Request Process(global::SBStringList.TElStringList a1, byte[] a2) => throw new System.NotImplementedException();
		public string AccessToken;
		public global::System.DateTime ExpiresAt;
		public int ExpiresIn;
		public string TokenType;
		public global::SBOAuth2.TElOAuth2Request Start() => throw new System.NotImplementedException();
	}

	internal partial class TElOAuth2RedirectReceiver
	{
		public TElOAuth2RedirectReceiver() { }
		public global::SBStringList.TElStringList ResponsePage;
		public global::SBConstants.TNotifyEvent OnComplete;
		public object UseIPv6;
		public string AuthorizationCode;
		public void Activate(string a1) => throw new System.NotImplementedException();
		public bool Receive() => throw new System.NotImplementedException();
	}

	internal enum TSBOAuth2GrantType
	{
		oauthAuthorizationCode
	}

}
