// Stands in for the unit SBASN1Parser, which the repo lacks: only what the SB*/cs* code calls.
namespace SBASN1Parser
{
}
