/*
 * Finds this certificate's entry among the message recipients and builds the FileDecryptor for it,
 * failing when no entry matches.
 */
using System;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// What is needed to read the files of a received encrypted message: the recipient certificate
    /// with its private key.
    /// </summary>
    public class FileReceiveContext
    {
        public FileReceiveContext(IntegrationMessage message, System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
        {
            if (message == null)
                throw ExceptionBuilder.ArgumentNull("message");
            if (certificate == null)
                throw ExceptionBuilder.ArgumentNull("certificate");

            // Uses the same Base64 form of the certificate hash that MessagingClient.Send stores
            // in CertificateThumbprint, so the strings compare equal.
            string thumbprint = Convert.ToBase64String(certificate.GetCertHash());
            foreach (MessageRecipient recipient in message.Recipients)
            {
                if (recipient.CertificateThumbprint == thumbprint)
                {
                    Decryptor = new FileDecryptor(certificate, Convert.FromBase64String(recipient.EncryptedKey));
                    return;
                }
            }
            // Reached only when no recipient matched; with an empty Recipients collection it
            // always throws.
            throw ExceptionBuilder.Technical(ExceptionTechnicalMessages.NoKeyForCertificate);
        }

        public FileDecryptor Decryptor { get; private set; }
    }
}
