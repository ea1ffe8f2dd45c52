// Stands in for the unit SBPDFCryptor, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPDFCryptor
{
}
