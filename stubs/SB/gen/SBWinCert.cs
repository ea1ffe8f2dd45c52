// Stands in for the unit SBWinCert, which the repo lacks: only what the SB*/cs* code calls.
namespace SBWinCert
{
}
