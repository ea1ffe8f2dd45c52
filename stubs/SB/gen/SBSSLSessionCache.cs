// Stands in for the unit SBSSLSessionCache, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLSessionCache
{
}
