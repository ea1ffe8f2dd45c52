// Stands in for the unit SBSSLCommon.TSBKeyExchangeAlgorithm, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLCommon.TSBKeyExchangeAlgorithm
{
}
