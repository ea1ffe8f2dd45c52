// Stands in for the unit SBMIMEUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBMIMEUtils
{
}
