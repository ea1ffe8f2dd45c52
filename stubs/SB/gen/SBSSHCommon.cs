// Stands in for the unit SBSSHCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSHCommon
{
}
