// Stands in for the unit SBXMLConsts, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLConsts
{
}
