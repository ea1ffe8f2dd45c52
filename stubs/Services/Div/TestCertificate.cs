// Makes a throw-away self-signed RSA certificate with its private key, for the Div example and tests
// (Mono's System.Security.Cryptography has no CertificateRequest). No key is kept on disk.
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Mono.Security.X509;

namespace DivStandIn
{
    public static class TestCertificate
    {
        /// <summary>
        /// Mono now and then leaves out the private key of a PKCS#12 file that it reads back (about one key in a hundred), so new
        /// keys are made until the certificate has its private key.
        /// </summary>
        public static X509Certificate2 Create(string commonName)
        {
            X509Certificate2 certificate;
            do
                certificate = CreateOnce(commonName);
            while (certificate.PrivateKey == null);
            return certificate;
        }

        static X509Certificate2 CreateOnce(string commonName)
        {
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                var builder = new X509CertificateBuilder(3);
                byte[] serial = Guid.NewGuid().ToByteArray();
                serial[0] &= 0x7F;
                builder.SerialNumber = serial;
                builder.IssuerName = builder.SubjectName = "CN=" + commonName;
                builder.NotBefore = DateTime.UtcNow.AddDays(-1);
                builder.NotAfter = DateTime.UtcNow.AddDays(30);
                builder.SubjectPublicKey = rsa;
                builder.Hash = "SHA256";

                string password = Guid.NewGuid().ToString("N");
                var pkcs12 = new PKCS12();
                pkcs12.Password = password;
                pkcs12.AddCertificate(new Mono.Security.X509.X509Certificate(builder.Sign(rsa)));
                pkcs12.AddPkcs8ShroudedKeyBag(rsa);
                return new X509Certificate2(pkcs12.GetBytes(), password, X509KeyStorageFlags.Exportable);
            }
        }
    }
}
