// Stands in for the unit SBAuxUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBAuxUtils
{
}
