// Stands in for the unit Classes, which the repo lacks: only what the SB*/cs* code calls.
namespace Classes
{
}
