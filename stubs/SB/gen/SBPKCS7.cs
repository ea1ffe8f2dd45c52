// Stands in for the unit SBPKCS7, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPKCS7
{
}
