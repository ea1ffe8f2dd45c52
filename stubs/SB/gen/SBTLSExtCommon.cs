// Stands in for the unit SBTLSExtCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTLSExtCommon
{
}
