/*
 * Settings holder: a system-store flag, a certificate thumbprint and a TsaAddress string.
 */
namespace Eltalor.Div.Common
{
    internal class SignatureConfiguration
    {
        public bool IsSystemStore { get; set; }
        public string CertificateThumbprint { get; set; }
        public string TsaAddress { get; set; }
    }
}
