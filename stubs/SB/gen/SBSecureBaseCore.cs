// Stands in for the unit SBSecureBaseCore, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSecureBaseCore
{
}
