// Stands in for the unit SBLDAPCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBLDAPCommon
{
}
