// Stands in for the unit SBCP_RSA_PSS, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCP_RSA_PSS
{
}
