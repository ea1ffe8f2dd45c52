/*
 * Carries a verification outcome: a validity flag, the signing certificate and an error message.
 */
using System.Security.Cryptography.X509Certificates;

namespace Eltalor.Div.Common
{
    internal class VerificationResult
    {
        public bool IsValid { get; set; }
        public X509Certificate2 SigningCertificate { get; set; }
        public string ErrorMessage { get; set; }
    }
}
