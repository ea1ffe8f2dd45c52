// Stands in for the unit SBPKCS11, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPKCS11
{
}
