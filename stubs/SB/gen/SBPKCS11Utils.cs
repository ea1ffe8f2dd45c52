// Stands in for the unit SBPKCS11Utils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPKCS11Utils
{
}
