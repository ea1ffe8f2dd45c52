// Stands in for the unit SBLDAPClient, which the repo lacks: only what the SB*/cs* code calls.
namespace SBLDAPClient
{
}
