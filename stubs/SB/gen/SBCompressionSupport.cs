// Stands in for the unit SBCompressionSupport, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCompressionSupport
{
}
