// Stands in for the unit SBSSLExtensions.TElSSLExtensionList, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLExtensions.TElSSLExtensionList
{
}
