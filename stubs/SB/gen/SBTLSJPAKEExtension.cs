// Stands in for the unit SBTLSJPAKEExtension, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTLSJPAKEExtension
{
}
