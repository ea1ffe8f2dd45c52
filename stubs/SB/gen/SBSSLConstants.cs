// Stands in for the unit SBSSLConstants, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLConstants
{
	internal partial class __Global
	{
		public __Global() { }
		public static string[] SSLCipherSuiteNames;
	}

	internal enum TElSSLCertificateType
	{
		ctRawKey,
		ctX509
	}

	internal enum TSBSSLServerNameType
	{
		sbHostName
	}

}
