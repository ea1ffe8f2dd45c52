// Stands in for the unit SBSSLTypes, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLTypes
{
}
