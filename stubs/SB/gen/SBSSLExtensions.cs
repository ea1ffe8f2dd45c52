// Stands in for the unit SBSSLExtensions, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLExtensions
{
	internal partial class TBaseSSLExtension
	{
		public TBaseSSLExtension() { }
	}

	internal partial class TElSSLExtensionList
	{
		public TElSSLExtensionList() { }
	}

}
