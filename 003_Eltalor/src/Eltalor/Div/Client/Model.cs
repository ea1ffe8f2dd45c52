using System;
using System.Collections.Generic;
using System.IO;
using Eltalor.Div.Client.Reference;

namespace Eltalor.Div.Client
{
    /// <summary>
    /// List base of the client's collections; IsReadOnly is public because the collection views read it.
    /// </summary>
    public class BaseCollection<T> : List<T>
    {
        public bool IsReadOnly
        {
            get { return false; }
        }
    }

    /// <summary>
    /// A coded value of the envelope schema.
    /// </summary>
    public class Code
    {
        public Code() { }
        public Code(string value) { Value = value; }

        public string Value { get; set; }

        internal void ToSchemaItem(CodeStructure item)
        {
            item.Value = Value;
        }

        internal void FromSchemaItem(CodeStructure item)
        {
            Value = item.Value;
        }
    }

    public class Institution
    {
        public string RegistrationNumber { get; set; }
        public string Title { get; set; }

        internal InstitutionDataStructure SchemaType
        {
            get { return new InstitutionDataStructure { RegistrationNumber = RegistrationNumber, Title = Title }; }
            set
            {
                RegistrationNumber = value.RegistrationNumber;
                Title = value.Title;
            }
        }
    }

    public class PrivatePerson
    {
        public PrivatePerson() { }

        public PrivatePerson(string firstName, string surname)
        {
            FirstName = firstName;
            Surname = surname;
        }

        public string PersonCode { get; set; }
        public string FirstName { get; set; }
        public string Surname { get; set; }
        public Address Address { get; set; }

        internal PrivatePersonDataStructure SchemaType
        {
            get
            {
                return new PrivatePersonDataStructure
                {
                    PersonCode = PersonCode,
                    FirstName = FirstName,
                    Surname = Surname,
                    Address = Address == null ? null : Address.SchemaType,
                };
            }
            set
            {
                PersonCode = value.PersonCode;
                FirstName = value.FirstName;
                Surname = value.Surname;
                Address = value.Address == null ? null : new Address(value.Address);
            }
        }
    }

    public class LatvianAddress
    {
        public string AddressCode { get; set; }
        public string AddressText { get; set; }

        internal PersonLivingPlaceLVAStructure SchemaType
        {
            get { return new PersonLivingPlaceLVAStructure { AddressCode = AddressCode, AddressText = AddressText }; }
            set
            {
                AddressCode = value.AddressCode;
                AddressText = value.AddressText;
            }
        }
    }

    public class ForeignAddress
    {
        public string CountryCode { get; set; }
        public string AddressText { get; set; }

        internal ForeignAddressStructure SchemaType
        {
            get { return new ForeignAddressStructure { CountryCode = CountryCode, AddressText = AddressText }; }
            set
            {
                CountryCode = value.CountryCode;
                AddressText = value.AddressText;
            }
        }
    }

    public class Officer
    {
        public Officer() { }

        public Officer(string firstName, string surname, string position)
        {
            FirstName = firstName;
            Surname = surname;
            Position = position;
        }

        public string FirstName { get; set; }
        public string Surname { get; set; }
        public string Position { get; set; }

        internal OfficerStructure SchemaType
        {
            get { return new OfficerStructure { FirstName = FirstName, Surname = Surname, Position = Position }; }
            set
            {
                FirstName = value.FirstName;
                Surname = value.Surname;
                Position = value.Position;
            }
        }
    }

    /// <summary>
    /// A file of a message: content to send, or the description of a received file whose content is
    /// read in sections through IntegrationClient.SaveMessageFileContent.
    /// </summary>
    public class MessageFile
    {
        public MessageFile() { }

        public MessageFile(byte[] content, string name)
        {
            Content = content;
            Name = name;
        }

        public MessageFile(Stream inputStream, string name)
        {
            using (var buffer = new MemoryStream())
            {
                inputStream.CopyTo(buffer);
                Content = buffer.ToArray();
            }
            Name = name;
        }

        public string ContentId { get; set; }
        public string Name { get; set; }
        public byte[] Content { get; set; }

        /// <summary>Server message ID and section count of a received file.</summary>
        internal string MessageId { get; set; }
        internal long SectionCount { get; set; }

        internal FileStructure SchemaType
        {
            get { return new FileStructure { ContentId = ContentId, FileName = Name }; }
            set
            {
                ContentId = value.ContentId;
                Name = value.FileName;
            }
        }
    }

    /// <summary>
    /// A message sent or received through the service.
    /// </summary>
    public class IntegrationMessage
    {
        public IntegrationMessage()
        {
            Recipients = new MessageRecipientCollection();
            Files = new MessageFileCollection();
            Officers = new OfficerCollection();
            Correspondents = new CorrespondentCollection();
        }

        /// <summary>Server message ID; set on received messages.</summary>
        public string MessageId { get; internal set; }
        /// <summary>Sender's own reference of the message.</summary>
        public string ClientMessageId { get; set; }
        public string SenderEAddress { get; set; }
        public string Title { get; set; }
        public MessageRecipientCollection Recipients { get; private set; }
        public MessageFileCollection Files { get; private set; }
        public OfficerCollection Officers { get; private set; }
        public CorrespondentCollection Correspondents { get; private set; }

        /// <summary>Name under which the recipient confirms the message; set on received messages.</summary>
        internal string ConfirmationName { get; set; }
    }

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

            string thumbprint = Convert.ToBase64String(certificate.GetCertHash());
            foreach (MessageRecipient recipient in message.Recipients)
            {
                if (recipient.CertificateThumbprint == thumbprint)
                {
                    Decryptor = new FileDecryptor(certificate, Convert.FromBase64String(recipient.EncryptedKey));
                    return;
                }
            }
            throw ExceptionBuilder.Technical(ExceptionTechnicalMessages.NoKeyForCertificate);
        }

        public FileDecryptor Decryptor { get; private set; }
    }

    public class EAddressValidationResult
    {
        public string EAddress { get; set; }
        public bool IsValid { get; set; }
        public string Reason { get; set; }
    }

    public class AddresseeRecord
    {
        public long Version { get; set; }
        public string IdentificationNumber { get; set; }
        public string EAddress { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public Owner Owner { get; set; }
    }

    public class AddresseeOwnerUpdateRecord
    {
        public string IdentificationNumber { get; set; }
        public Owner Owner { get; set; }
    }

    public class AddresseeStatusRecord
    {
        public long Version { get; set; }
        public string IdentificationNumber { get; set; }
        public string Status { get; set; }
        public DateTime ChangedOn { get; set; }
    }

    public class ResultJournalResult
    {
        public string RequestId { get; set; }
        public string StatusCode { get; set; }
        public string ResultInfo { get; set; }
        public List<ResultJournalRecord> Records { get; set; }
    }

    public class ChangedAddresseeRecordsAsyncResult
    {
        public string Error { get; set; }
        public string FtpFileName { get; set; }
        public AsyncRequestStatus Status { get; set; }
    }

    public class AccountStatusHistoryAsyncResult
    {
        public bool HasMoreData { get; set; }
        public List<AddresseeStatusRecord> Addressees { get; set; }
    }

    public enum AsyncRequestStatus { InProgress, Completed, Failed }
    public enum AddreesseePersonType { NaturalPerson, RegisteredEntity }
    public enum DeanullAddresseeType { NaturalPerson, RegisteredEntity }
    public enum AddresseeOwnerUpdatePersonType { NaturalPerson, RegisteredEntity }
    public enum AddresseeStatusUpdatePersonType { NaturalPerson, RegisteredEntity }
    public enum AddresseeStatusUpdateStatusType { Active, Suspended, Blocked }
    public enum NotificationType { MessageDelivered, MessageAccepted, MessageRejected }
    public enum MessageStatus { Sent, Delivered, Accepted, Rejected }
}
