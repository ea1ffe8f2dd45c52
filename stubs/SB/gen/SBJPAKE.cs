// Stands in for the unit SBJPAKE, which the repo lacks: only what the SB*/cs* code calls.
namespace SBJPAKE
{
}
