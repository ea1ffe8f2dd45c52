// Stands in for the unit SBNamespaces, which the repo lacks: only what the SB*/cs* code calls.
namespace SBNamespaces
{
}
