// Stands in for the unit SBSSLCommon.TSBDigestAlgorithm, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLCommon.TSBDigestAlgorithm
{
}
