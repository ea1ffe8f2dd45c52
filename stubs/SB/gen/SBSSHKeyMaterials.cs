// Stands in for the unit SBSSHKeyMaterials, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSHKeyMaterials
{
}
