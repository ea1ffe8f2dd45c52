// Stands in for the unit SBSASLConstants, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSASLConstants
{
}
