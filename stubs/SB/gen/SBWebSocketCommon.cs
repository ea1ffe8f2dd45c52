// Stands in for the unit SBWebSocketCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBWebSocketCommon
{
	internal partial class EElWebSocketException : global::System.Exception
	{
		public EElWebSocketException() { }
		public EElWebSocketException(string a1) { }
	}

}
