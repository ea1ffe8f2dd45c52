// Stands in for the unit SBSSLCommon.TSBSRPParams, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLCommon.TSBSRPParams
{
}
