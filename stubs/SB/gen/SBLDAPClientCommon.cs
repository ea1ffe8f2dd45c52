// Stands in for the unit SBLDAPClientCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBLDAPClientCommon
{
}
