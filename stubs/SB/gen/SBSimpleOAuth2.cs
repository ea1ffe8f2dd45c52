// Stands in for the unit SBSimpleOAuth2, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSimpleOAuth2
{
	internal partial class EElSimpleOAuth2ClientError : global::System.Exception
	{
		public EElSimpleOAuth2ClientError() { }
		public EElSimpleOAuth2ClientError(int a1, string a2) { }
		public EElSimpleOAuth2ClientError(int a1, string a2, object a3) { }
	}

	internal delegate void TSBSimpleOAuth2LaunchBrowserEvent(global::SBSimpleOAuth2.TElSimpleOAuth2Client a0, string a1);

	internal delegate void TSBSimpleOAuth2WaitEvent(global::SBSimpleOAuth2.TElSimpleOAuth2Client a0, uint a1, ref bool a2);

}
