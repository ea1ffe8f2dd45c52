using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// Decrypts file content of a message sent encrypted: the AES message key is encrypted for each
    /// recipient with RSA-OAEP on the recipient certificate's public key; each file is the 16-byte IV
    /// followed by the AES-CBC cipher text.
    /// </summary>
    public class FileDecryptor
    {
        private readonly byte[] _key;

        internal FileDecryptor(X509Certificate2 certificate, byte[] encryptedKey)
        {
            _key = ((RSA)certificate.PrivateKey).Decrypt(encryptedKey, RSAEncryptionPadding.OaepSHA1);
        }

        internal byte[] Decrypt(byte[] content)
        {
            using (Aes aes = Aes.Create())
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Buffer.BlockCopy(content, 0, iv, 0, iv.Length);
                using (ICryptoTransform transform = aes.CreateDecryptor(_key, iv))
                    return transform.TransformFinalBlock(content, iv.Length, content.Length - iv.Length);
            }
        }

        internal static byte[] Encrypt(byte[] key, byte[] content)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (ICryptoTransform transform = aes.CreateEncryptor())
                    {
                        byte[] cipher = transform.TransformFinalBlock(content, 0, content.Length);
                        output.Write(cipher, 0, cipher.Length);
                    }
                    return output.ToArray();
                }
            }
        }
    }
}
