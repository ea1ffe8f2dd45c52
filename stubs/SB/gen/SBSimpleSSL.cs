// Stands in for the unit SBSimpleSSL, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSimpleSSL
{
	internal partial class TElCustomSimpleSSLClient
	{
		public TElCustomSimpleSSLClient() { }
		protected virtual void StartTLS() => throw new System.NotImplementedException();
		protected virtual void StopTLS(bool Silent) => throw new System.NotImplementedException();
		/// <summary>
		/// Setters of these properties discard the value while getters throw
		/// NotImplementedException, so a written value can never be read back.
		/// </summary>
		protected virtual string Address { get => throw new System.NotImplementedException(); set { } }
		protected virtual bool Enabled { get => throw new System.NotImplementedException(); set { } }
		protected virtual int Port { get => throw new System.NotImplementedException(); set { } }
		protected virtual bool UseIPv6 { get => throw new System.NotImplementedException(); set { } }
		protected virtual void HandleIncomingData(object Sender, byte[] Buffer) => throw new System.NotImplementedException();
		protected virtual bool GetWebTunnelSettings(out string Address, out int Port, out int Auth, out string UserId, out string Password, global::SBStringList.TElStringList Headers) => throw new System.NotImplementedException();
		public virtual void Destroy() => throw new System.NotImplementedException();
		public global::SBSocket.TElSocket FSocket;
		public void Open() => throw new System.NotImplementedException();
		public string GetAddress() => throw new System.NotImplementedException();
		public void SetAddress(string a1) => throw new System.NotImplementedException();
		public bool GetEnabled() => throw new System.NotImplementedException();
		public void SetEnabled(bool a1) => throw new System.NotImplementedException();
		public int GetPort() => throw new System.NotImplementedException();
		public void SetPortValue(int a1) => throw new System.NotImplementedException();
		public bool GetUseIPv6() => throw new System.NotImplementedException();
		public void SetUseIPv6(bool a1) => throw new System.NotImplementedException();
		public bool FUseInternalSocket;
		public void SetUseInternalSocket(bool a1) => throw new System.NotImplementedException();
		/// <summary>
		/// The owner argument is ignored.
		/// </summary>
		public TElCustomSimpleSSLClient(global::SBUtils.TSBComponentBase a1) { }
		public uint FLastOpTick;
		public global::SBSSLClient.TElSSLClient FClient;
		public void DoClose(bool a1) => throw new System.NotImplementedException();
		public bool FReportClosing;
	}

}
