// Stands in for the unit SBLDAP, which the repo lacks: only what the SB*/cs* code calls.
namespace SBLDAP
{
}
