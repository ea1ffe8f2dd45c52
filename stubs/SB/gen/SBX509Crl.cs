// Stands in for the unit SBX509Crl, which the repo lacks: only what the SB*/cs* code calls.
namespace SBX509Crl
{
}
