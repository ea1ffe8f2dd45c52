// Stands in for the unit SBSMIMEConstants, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSMIMEConstants
{
}
