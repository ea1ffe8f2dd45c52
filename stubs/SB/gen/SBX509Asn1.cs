// Stands in for the unit SBX509Asn1, which the repo lacks: only what the SB*/cs* code calls.
namespace SBX509Asn1
{
}
