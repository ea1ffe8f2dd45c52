// Stands in for the unit SBSSLExtCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLExtCommon
{
}
