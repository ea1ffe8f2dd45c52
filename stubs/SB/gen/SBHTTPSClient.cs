// Stands in for the unit SBHTTPSClient, which the repo lacks: only what the SB*/cs* code calls.
namespace SBHTTPSClient
{
	internal partial class __Global
	{
		public static string SafePath(string a1) => throw new System.NotImplementedException();
	}

	internal partial class EElHTTPSClientError : global::System.Exception
	{
		public EElHTTPSClientError() { }
		/// <summary>
		/// Both constructors drop the code and message arguments, so the exception carries only the
		/// default message.
		/// </summary>
		public EElHTTPSClientError(int a1, string a2) { }
		public EElHTTPSClientError(int a1, string a2, string a3) { }
	}

	partial class TElHTTPSClient
	{
		public bool Active;
		/// <summary>
		/// Every method of this client throws NotImplementedException.
		/// </summary>
		public void Close(bool a1) => throw new System.NotImplementedException();
		public object UsingIPv6;
		public void ParseHeader(byte[] a1) => throw new System.NotImplementedException();
		public bool DoMessageLoop(bool a1) => throw new System.NotImplementedException();
		public void SendData(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public bool UseWebTunneling;
		public object CertStorage;
		public object ClientCertStorage;
		public global::SBHTTPSCommon.TElHTTPRanges DNS;
		public int OnDNSKeyNeeded;
		public int FOnDNSKeyNeeded;
		public int OnDNSKeyValidate;
		public int FOnDNSKeyValidate;
		public int OnDNSResolve;
		public int FOnDNSResolve;
		public object LocalAddress;
		public object LocalPort;
		public object RenegotiationAttackPreventionMode;
		public global::SBHTTPSCommon.TElHTTPRanges SocketBinding;
		public object SocketTimeout;
		public object SocksAuthentication;
		public object SocksPassword;
		public object SocksPort;
		public object SocksResolveAddress;
		public object SocksServer;
		public object SocksUseIPv6;
		public object SocksUserCode;
		public object SocksVersion;
		public object UseSocks;
		public object Versions;
		public object WebTunnelAddress;
		public object WebTunnelAuthentication;
		public object WebTunnelPassword;
		public object WebTunnelPort;
		public global::SBHTTPSCommon.TElHTTPRanges WebTunnelRequestHeaders;
		public object WebTunnelUserId;
		/// <summary>
		/// The On* handler slots here are plain int fields, so no callback can be attached or
		/// invoked.
		/// </summary>
		public int OnCertificateChoose;
		public int FOnCertificateChoose;
		public int OnCertificateNeededEx;
		public int FOnCertificateNeededEx;
		public int OnCertificateStatus;
		public int FOnCertificateStatus;
		public int OnCertificateValidate;
		public int FOnCertificateValidate;
		public void RemoveInputDataHandler() => throw new System.NotImplementedException();
		public global::SBSSLClient.TElSSLClient Client;
		public global::SBSocket.TElSocket InternalSocket;
	}

}
