/*
 * Drives the send and receive paths of the mailbox over IntegrationClientContext. Send asks for
 * the recipients' public keys and encrypts the file contents with one random AES key when every
 * recipient has a key. It then opens a send with InitSendMessage, uploads each file in numbered
 * sections and finishes with CompleteSendMessage on the same message ID. Get reads an envelope and
 * records each file's message ID and section count. SaveFileContent needs those to download and
 * optionally decrypt a file, and Confirm answers under the ConfirmationName that Get fills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Eltalor.Div.Client.Reference;
using Eltalor.Div.Common;

namespace Eltalor.Div.Client.Mailbox
{
    /// <summary>
    /// Sends and receives messages: the envelope goes with CompleteSendMessage, the files in attachment
    /// sections of the size the service gives in InitSendMessage. When the service holds a public key
    /// for every recipient, the files are sent encrypted.
    /// </summary>
    internal class MessagingClient
    {
        private readonly IntegrationClientContext _context;

        public MessagingClient(IntegrationClientContext context)
        {
            _context = context;
        }

        public string Send(IntegrationMessage message)
        {
            // Each file starts with its plain content as the output buffer; encryption below only
            // replaces OutputContentBuffer and leaves MessageFile.Content unchanged.
            var files = message.Files.Select(f => new OutgoingMessageFile { File = f, OutputContentBuffer = f.Content }).ToList();

            List<RecipientEncryptionInfo> keys = GetRecipientKeys(message);
            // All or nothing: with 3 recipients and keys for only 2, nothing is encrypted and the
            // files go as plain content; with no recipients, the Count > 0 test keeps them plain
            // too.
            if (keys.Count > 0 && keys.Count == message.Recipients.Count)
            {
                // A fresh 32-byte key, so AES-256, shared by all files of this message and wrapped
                // separately for each recipient below.
                byte[] key = new byte[32];
                using (var random = RandomNumberGenerator.Create())
                    random.GetBytes(key);
                foreach (RecipientEncryptionInfo info in keys)
                {
                    var certificate = new X509Certificate2(Convert.FromBase64String(info.PublicKey));
                    var rsa = (RSA)certificate.PublicKey.Key;
                    // The thumbprint and wrapped key are stored on the message's recipient, where
                    // FileReceiveContext later finds them by the same Base64 hash of its own
                    // certificate.
                    info.Recipient.CertificateThumbprint = Convert.ToBase64String(certificate.GetCertHash());
                    info.Recipient.EncryptedKey = Convert.ToBase64String(rsa.Encrypt(key, RSAEncryptionPadding.OaepSHA1));
                }
                foreach (OutgoingMessageFile file in files)
                    file.OutputContentBuffer = FileDecryptor.Encrypt(key, file.File.Content);
            }

            // Init comes after encryption and before any upload, since every section and the final
            // envelope carry the MessageId it returns, and SectionSize sets the upload chunk size.
            InitSendMessageOutput init = _context.Call(s => s.InitSendMessage(new InitSendMessageInput()));
            foreach (OutgoingMessageFile file in files)
            {
                // A file without a ContentId gets a 32-hex-digit GUID, because sections are sent
                // under this ID.
                if (string.IsNullOrEmpty(file.File.ContentId))
                    file.File.ContentId = Guid.NewGuid().ToString("N");

                byte[] buffer = file.OutputContentBuffer;
                long index = 0;
                // The index == 0 test sends one empty section for an empty file. Example:
                // SectionSize 1000 and a 2500-byte buffer give sections 0, 1 and 2 at offsets 0,
                // 1000 and 2000 with lengths 1000, 1000 and 500.
                for (int offset = 0; offset < buffer.Length || index == 0; offset += (int)init.SectionSize, index++)
                {
                    int length = (int)Math.Min(init.SectionSize, buffer.Length - offset);
                    byte[] section = new byte[length];
                    Buffer.BlockCopy(buffer, offset, section, 0, length);
                    var request = new SendAttachmentSectionInput(init.MessageId, file.File.ContentId, index, section);
                    _context.Call(s => s.SendAttachmentSection(request));
                }
            }

            // The ContentIds assigned above are already on the files when Files.SchemaType is read
            // here.
            var envelope = new EnvelopeStructure
            {
                SenderDocument = new SenderDocumentStructure
                {
                    Id = Envelope.SenderSectionId,
                    SenderEAddress = message.SenderEAddress,
                    SenderRefNumber = message.ClientMessageId,
                    Title = message.Title,
                    Recipients = message.Recipients.SchemaType,
                    Correspondents = message.Correspondents.SchemaType,
                    Officers = message.Officers.SchemaType,
                    Files = message.Files.SchemaType,
                },
            };
            // Returns the MessageId from the completion response, not the one from
            // InitSendMessage.
            CompleteSendMessageOutput complete = _context.Call(s => s.CompleteSendMessage(new CompleteSendMessageInput(init.MessageId, envelope)));
            return complete.MessageId;
        }

        /// <summary>
        /// Returns only the recipients the service gave a non-empty key for, matched by exact
        /// e-address; a missing PublicKeys array counts as no keys.
        /// </summary>
        private List<RecipientEncryptionInfo> GetRecipientKeys(IntegrationMessage message)
        {
            var request = new GetPublicKeyListInput(message.Recipients.Select(r => r.EAddress).ToArray());
            GetPublicKeyListOutput response = _context.Call(s => s.GetPublicKeyList(request));

            var keys = new List<RecipientEncryptionInfo>();
            foreach (MessageRecipient recipient in message.Recipients)
            {
                // If the response lists one e-address twice, FirstOrDefault takes the first entry;
                // two recipients with the same e-address both get that key.
                RecipientPublicKey key = (response.PublicKeys ?? new RecipientPublicKey[0]).FirstOrDefault(k => k.EAddress == recipient.EAddress);
                if (key != null && !string.IsNullOrEmpty(key.PublicKey))
                    keys.Add(new RecipientEncryptionInfo { Recipient = recipient, PublicKey = key.PublicKey });
            }
            return keys;
        }

        /// <summary>
        /// Returns the message with the given ID, or with a null ID the next one waiting; null when none waits.
        /// </summary>
        public IntegrationMessage Get(string messageId)
        {
            GetMessageOutput response = _context.Call(s => s.GetMessage(new GetMessageInput(messageId)));
            // An envelope without a sender document counts as no message, the same as an empty
            // response.
            if (response.Envelope == null || response.Envelope.SenderDocument == null)
                return null;

            SenderDocumentStructure document = response.Envelope.SenderDocument;
            var message = new IntegrationMessage
            {
                MessageId = response.Envelope.ServerTransportMetadata.ServerRefNumber,
                ClientMessageId = document.SenderRefNumber,
                SenderEAddress = document.SenderEAddress,
                Title = document.Title,
                ConfirmationName = response.ConfirmationName,
            };
            // The collections are filled from the schema arrays through their SchemaType setters
            // before the file loop, which walks message.Files as filled here.
            message.Recipients.SchemaType = document.Recipients;
            message.Correspondents.SchemaType = document.Correspondents;
            message.Officers.SchemaType = document.Officers;
            message.Files.SchemaType = document.Files;
            foreach (MessageFile file in message.Files)
            {
                // A file with no matching attachment entry gets SectionCount 0, so SaveFileContent
                // downloads no sections for it.
                AttachmentOutput attachment = (response.AttachmentsOutput ?? new AttachmentOutput[0]).FirstOrDefault(a => a.ContentId == file.ContentId);
                // MessageId is copied onto each file because SaveFileContent receives only the
                // file, not the message.
                file.MessageId = message.MessageId;
                file.SectionCount = attachment == null ? 0 : attachment.SectionCount;
            }
            return message;
        }

        public void SaveFileContent(MessageFile file, Stream destination, FileDecryptor decryptor)
        {
            // Sections are fetched in order from 0 to SectionCount - 1 and joined in memory; the
            // whole file is buffered because decryption needs the IV at its start and the full
            // cipher text.
            var content = new MemoryStream();
            for (long index = 0; index < file.SectionCount; index++)
            {
                var request = new GetAttachmentSectionInput(file.MessageId, file.ContentId, index);
                GetAttachmentSectionOutput section = _context.Call(s => s.GetAttachmentSection(request));
                content.Write(section.Contents, 0, section.Contents.Length);
            }

            // With a null decryptor, the joined bytes are written as they are; with one,
            // FileDecryptor.Decrypt splits them into IV and cipher text.
            byte[] bytes = decryptor == null ? content.ToArray() : decryptor.Decrypt(content.ToArray());
            destination.Write(bytes, 0, bytes.Length);
        }

        public void Confirm(IntegrationMessage message, bool accept, string code, string text)
        {
            var part = new RecipientConfirmationPartStructure
            {
                RecipientConfirmations = new[]
                {
                    new ConfirmationEntryStructure
                    {
                        // ConfirmationName from Get serves both as the recipient e-address and,
                        // through Envelope.GetRecipientSectionId, as the entry's section ID.
                        Id = Envelope.GetRecipientSectionId(message.ConfirmationName),
                        RecipientEAddress = message.ConfirmationName,
                        Accepted = accept,
                        Code = code,
                        Text = text,
                    },
                },
            };
            // The confirmation is sent for the server MessageId that Get set on the message.
            _context.Call(s => s.ConfirmMessage(new ConfirmMessageInput(part, message.MessageId)));
        }
    }
}
