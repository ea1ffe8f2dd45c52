// Stands in for the unit SBCP_RSA_PKCS1_5, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCP_RSA_PKCS1_5
{
}
