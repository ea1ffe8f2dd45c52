/*
 * Pairs a message recipient with that recipient's public key, held as a string.
 */
namespace Eltalor.Div.Client.Mailbox
{
    internal class RecipientEncryptionInfo
    {
        public MessageRecipient Recipient { get; set; }
        public string PublicKey { get; set; }
    }
}
