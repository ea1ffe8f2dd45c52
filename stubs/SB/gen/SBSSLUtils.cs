// Stands in for the unit SBSSLUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLUtils
{
}
