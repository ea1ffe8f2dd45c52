// Stands in for the unit SBPKCS12, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPKCS12
{
}
