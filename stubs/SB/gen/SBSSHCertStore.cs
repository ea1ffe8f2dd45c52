// Stands in for the unit SBSSHCertStore, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSHCertStore
{
}
