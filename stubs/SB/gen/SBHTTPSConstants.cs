// Stands in for the unit SBHTTPSConstants, which the repo lacks: only what the SB*/cs* code calls.
namespace SBHTTPSConstants
{
	internal partial class __Global
	{
		public __Global() { }
		public static string[] HTTPCommandStrings;
		public static string[] HTTPVersionStrings;
		public static string[] WkDays;
		public static string[] Months;
	}

	internal partial class EElHTTPSConnectionShutdownError : global::System.Exception
	{
		public EElHTTPSConnectionShutdownError() { }
		public EElHTTPSConnectionShutdownError(int a1, string a2, int a3) { }
	}

}
