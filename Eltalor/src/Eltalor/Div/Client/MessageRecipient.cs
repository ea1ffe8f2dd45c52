/*
 * Holds one recipient's e-address, optional correspondent details, and the certificate thumbprint
 * and encrypted message key as base64 text, and maps them to and from RecipientEntryStructure. The
 * getter always copies the address, copies the details only when set, and writes encryption info
 * only when both strings are present. The setter reverses this, turning the binary fields into
 * base64 text. The thumbprint and key have internal setters, so they can be assigned only from
 * inside the assembly, for example by the SchemaType setter.
 */
using System;
using System.ServiceModel;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// Saaja andmed
    /// </summary>
    public class MessageRecipient
    {
        /// <summary>
        /// Hangib/määrab eAadressi
        /// </summary>
        public string EAddress { get; set; }
        /// <summary>
        /// Hangib/määrab andmete välisvahetuse standardskeemis kirjeldatud Saaja andmed
        /// </summary>
        public Correspondent Details { get; set; }
        /// <summary>
        /// Hangib/määrab sõnumivõtme krüpteerimiseks kasutatud sertifikaadi sõrmejälje
        /// </summary>
        public string CertificateThumbprint { get; internal set; }
        /// <summary>
        /// Hangib/määrab krüpteeritud sõnumivõtme
        /// </summary>
        public string EncryptedKey { get; internal set; }

        /// <summary>
        /// Hangib/määrab andmeväljavahetuse standardskeemis kirjeldatud objekti
        /// </summary>
        internal RecipientEntryStructure SchemaType
        {
            get
            {
                RecipientEntryStructure retVal = new RecipientEntryStructure();
                retVal.RecipientEAddress = this.EAddress;
                if (this.Details != null)
                {
                    retVal.RecipientInfo = this.Details.SchemaType;
                }

                // Both values are needed: with a thumbprint but an empty key, for example, no
                // EncryptionInfo is written. Convert.FromBase64String throws FormatException if
                // either string is not valid base64.
                if (!string.IsNullOrEmpty(this.CertificateThumbprint) && !string.IsNullOrEmpty(this.EncryptedKey))
                {
                    EncryptionInfoStructure encryption = new EncryptionInfoStructure();
                    encryption.CertificateThumbprint = Convert.FromBase64String(this.CertificateThumbprint);
                    encryption.Key = Convert.FromBase64String(this.EncryptedKey);
                    retVal.EncryptionInfo = encryption;
                }

                return retVal;
            }
            set
            {
                RecipientEntryStructure recipient = value;
                this.EAddress = recipient.RecipientEAddress;

                // When RecipientInfo or EncryptionInfo is absent, Details, CertificateThumbprint
                // and EncryptedKey keep their earlier values rather than being cleared.
                CorrespondentStructure recipientDetails = recipient.RecipientInfo;
                if (recipientDetails != null)
                {
                    this.Details = new Correspondent(recipientDetails);
                }

                EncryptionInfoStructure encryption = recipient.EncryptionInfo;
                if (encryption != null)
                {
                    // The byte arrays are stored as base64 strings so that the getter's
                    // FromBase64String calls give back the same bytes.
                    this.CertificateThumbprint = Convert.ToBase64String(encryption.CertificateThumbprint);
                    this.EncryptedKey = Convert.ToBase64String(encryption.Key);
                }
            }
        }
    }
}
