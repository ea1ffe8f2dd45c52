// Stands in for the unit SBSAML11, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSAML11
{
}
