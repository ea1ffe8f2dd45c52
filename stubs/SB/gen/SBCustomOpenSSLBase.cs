// Stands in for the unit SBCustomOpenSSLBase, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCustomOpenSSLBase
{
}
