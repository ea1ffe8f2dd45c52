// Stands in for the unit SBPKCS10, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPKCS10
{
}
