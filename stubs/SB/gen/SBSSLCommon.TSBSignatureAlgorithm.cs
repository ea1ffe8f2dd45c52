// Stands in for the unit SBSSLCommon.TSBSignatureAlgorithm, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLCommon.TSBSignatureAlgorithm
{
}
