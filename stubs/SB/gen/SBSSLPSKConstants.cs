// Stands in for the unit SBSSLPSKConstants, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLPSKConstants
{
}
