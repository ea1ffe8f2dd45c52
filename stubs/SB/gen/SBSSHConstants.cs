// Stands in for the unit SBSSHConstants, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSHConstants
{
}
