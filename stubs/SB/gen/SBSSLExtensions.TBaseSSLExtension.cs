// Stands in for the unit SBSSLExtensions.TBaseSSLExtension, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLExtensions.TBaseSSLExtension
{
}
