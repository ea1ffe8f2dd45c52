// Stands in for the unit SBTLSKeyMaterials, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTLSKeyMaterials
{
}
