// Stands in for the unit SBSecureBaseClient, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSecureBaseClient
{
}
