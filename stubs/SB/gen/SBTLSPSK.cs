// Stands in for the unit SBTLSPSK, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTLSPSK
{
}
