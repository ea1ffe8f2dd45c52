// Stands in for the unit SBCRMFCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCRMFCommon
{
}
