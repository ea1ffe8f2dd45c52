// Stand-in for the Div e-address service: implements Reference.UnifiedServiceInterface over the
// contract classes of Eltalor.Div.Client, with its addressees and units from div-data.xml (in memory,
// so changes last while the host runs). Sent messages are kept, so they can be received back; the
// envelope of each message is kept as XML and merged with the server and recipient confirmation parts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using Eltalor.Div.Client.Reference;
using Eltalor.Div.Common;

namespace DivStandIn
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, IncludeExceptionDetailInFaults = true)]
    internal class DivService : UnifiedServiceInterface
    {
        class Addressee
        {
            public string Id, Type, EAddress, Status;
            public long Version;
            public bool Deleted;
            public string LockedBy;
            public Owner Owner;
        }

        class StoredMessage
        {
            public string Id, Sender, Xml;
            public DateTime SentOn;
            public string[] Recipients;
            public HashSet<string> Confirmed = new HashSet<string>();
            public bool Delivered;
            public Dictionary<string, List<byte[]>> Files = new Dictionary<string, List<byte[]>>();
        }

        class Request
        {
            public long LastVersion;
            public string[] Valid;
            public List<ResultJournalRecord> Journal;
        }

        readonly long _sectionSize, _pageSize;
        readonly int _deliveryDays;
        readonly string _keysDirectory;
        readonly List<Addressee> _addressees = new List<Addressee>();
        readonly List<AddresseeUnit> _units = new List<AddresseeUnit>();
        readonly Dictionary<AddresseeUnit, long> _unitIds = new Dictionary<AddresseeUnit, long>();
        readonly Dictionary<string, string> _bulk = new Dictionary<string, string>();
        readonly List<AddresseeStatus> _history = new List<AddresseeStatus>();
        readonly Dictionary<string, Dictionary<string, List<byte[]>>> _pending = new Dictionary<string, Dictionary<string, List<byte[]>>>();
        readonly List<StoredMessage> _messages = new List<StoredMessage>();
        readonly List<Notification> _notifications = new List<Notification>();
        readonly Dictionary<string, Request> _requests = new Dictionary<string, Request>();
        long _version, _counter;

        public DivService(string dataFile, string keysDirectory)
        {
            _keysDirectory = keysDirectory;
            XElement root = XDocument.Load(dataFile).Root;
            _sectionSize = (long)root.Attribute("sectionSize");
            _pageSize = (long)root.Attribute("pageSize");
            _deliveryDays = (int)root.Attribute("deliveryDays");
            foreach (XElement e in root.Elements("addressee"))
                _addressees.Add(new Addressee
                {
                    Id = (string)e.Attribute("id"), Type = (string)e.Attribute("type"), EAddress = (string)e.Attribute("eaddress"),
                    Status = (string)e.Attribute("status"), Version = (long)e.Attribute("version"), Deleted = (bool?)e.Attribute("deleted") ?? false,
                    Owner = new Owner { Code = (string)e.Attribute("code"), Title = (string)e.Attribute("title"), FirstName = (string)e.Attribute("firstName"), Surname = (string)e.Attribute("surname") },
                });
            foreach (XElement e in root.Elements("unit"))
            {
                var unit = new AddresseeUnit
                {
                    AddresseeOwnerCode = (string)e.Attribute("owner"), EAddress = (string)e.Attribute("eaddress"), ParentEAddress = (string)e.Attribute("parent"),
                    TypeCode = (string)e.Attribute("type"), Version = (long)e.Attribute("version"), Owner = new Owner { Code = (string)e.Attribute("owner"), Title = (string)e.Attribute("title") },
                };
                _units.Add(unit);
                _unitIds[unit] = (long)e.Attribute("id");
            }
            foreach (XElement e in root.Elements("bulk"))
                _bulk[(string)e.Attribute("code")] = (string)e.Attribute("reference");
            _version = _addressees.Max(a => a.Version);
        }

        static FaultException Business(string text)
        {
            return new FaultException(new FaultReason(text), new FaultCode(Constants.ApiBusinessErrorCode));
        }

        string NextId(string prefix)
        {
            return prefix + (++_counter).ToString("D6");
        }

        Addressee FindAddressee(string id, string type)
        {
            Addressee a = _addressees.FirstOrDefault(x => x.Id == id && (type == null || x.Type == type));
            if (a == null)
                throw Business("Addressee " + id + " not found.");
            return a;
        }

        void SetStatus(Addressee a, string status)
        {
            a.Status = status;
            a.Version = ++_version;
            _history.Add(new AddresseeStatus { IdentificationNumber = a.Id, Status = status, Version = a.Version, ChangedOn = DateTime.Now });
        }

        AddresseeRecord ToRecord(Addressee a)
        {
            return new AddresseeRecord { Version = a.Version, IdentificationNumber = a.Id, EAddress = a.EAddress, Type = a.Type, Status = a.Deleted ? "Deleted" : a.Status, Owner = a.Owner };
        }

        bool IsKnownEAddress(string eAddress)
        {
            return _addressees.Any(a => a.EAddress == eAddress) || _units.Any(u => u.EAddress == eAddress);
        }

        Request FindRequest(string requestId)
        {
            Request r;
            if (requestId == null || !_requests.TryGetValue(requestId, out r))
                throw Business("Request " + requestId + " not found.");
            return r;
        }

        string StartRequest(Request r)
        {
            string id = NextId("REQ");
            _requests[id] = r;
            return id;
        }

        // ---- messaging ----

        public InitSendMessageOutput InitSendMessage(InitSendMessageInput request)
        {
            string id = NextId("UP");
            _pending[id] = new Dictionary<string, List<byte[]>>();
            return new InitSendMessageOutput(id, _sectionSize);
        }

        public SendAttachmentSectionOutput SendAttachmentSection(SendAttachmentSectionInput request)
        {
            Dictionary<string, List<byte[]>> files;
            if (request.MessageId == null || !_pending.TryGetValue(request.MessageId, out files))
                throw Business("Message " + request.MessageId + " was not started.");
            if (request.Contents == null || request.Contents.Length > _sectionSize)
                throw Business("Section size must be at most " + _sectionSize + " bytes.");
            List<byte[]> sections;
            if (!files.TryGetValue(request.ContentId, out sections))
                files[request.ContentId] = sections = new List<byte[]>();
            if (request.SectionIndex != sections.Count)
                throw Business("Expected section " + sections.Count + " of " + request.ContentId + ", got " + request.SectionIndex + ".");
            sections.Add(request.Contents);
            return new SendAttachmentSectionOutput();
        }

        public CompleteSendMessageOutput CompleteSendMessage(CompleteSendMessageInput request)
        {
            Dictionary<string, List<byte[]>> files;
            if (request.MessageId == null || !_pending.TryGetValue(request.MessageId, out files))
                throw Business("Message " + request.MessageId + " was not started.");
            string id = Store(request.Envelope, files);
            _pending.Remove(request.MessageId);
            return new CompleteSendMessageOutput(id);
        }

        public SendMessageOutput SendMessage(SendMessageInput request)
        {
            // This stub throws NotSupportedException on every call, where the real service accepts
            // the message. The only send path here is InitSendMessage, then SendAttachmentSection,
            // then CompleteSendMessage.
            throw new NotSupportedException();
        }

        string Store(EnvelopeStructure envelope, Dictionary<string, List<byte[]>> files)
        {
            SenderDocumentStructure document = envelope == null ? null : envelope.SenderDocument;
            if (document == null || document.Recipients == null || document.Recipients.Length == 0)
                throw Business("The envelope names no recipient.");
            foreach (RecipientEntryStructure r in document.Recipients)
                if (!IsKnownEAddress(r.RecipientEAddress))
                    throw Business("Unknown recipient " + r.RecipientEAddress + ".");
            foreach (FileStructure f in document.Files ?? new FileStructure[0])
                if (!files.ContainsKey(f.ContentId))
                    throw Business("No content was sent for file " + f.FileName + ".");

            DateTime now = DateTime.Now;
            var metadata = new ServerTransportMetadataStructure
            {
                ServerRefNumber = "DIV-" + now.Year + "-" + NextId(""),
                ServerReceivedTime = now,
                DeliveryDeadline = now.AddDays(_deliveryDays),
                AvailabilityTime = now,
            };
            string xml = Envelope.CombineEnvelopeParts(Envelope.EnvelopeElement, new[]
            {
                Envelope.Serialize(envelope),
                Envelope.Serialize(new ServerConfirmationPartStructure { ServerTransportMetadata = metadata }),
            });
            _messages.Add(new StoredMessage
            {
                Id = metadata.ServerRefNumber, Sender = document.SenderEAddress, Xml = xml, SentOn = now, Files = files,
                Recipients = document.Recipients.Select(r => r.RecipientEAddress).ToArray(),
            });
            return metadata.ServerRefNumber;
        }

        StoredMessage FindMessage(string id)
        {
            StoredMessage m = _messages.FirstOrDefault(x => x.Id == id);
            if (m == null)
                throw Business("Message " + id + " not found.");
            return m;
        }

        void Notify(StoredMessage m, NotificationType type, MessageStatus status, string code, string text)
        {
            _notifications.Add(new Notification
            {
                Id = _notifications.Count == 0 ? 1 : _notifications.Max(n => n.Id) + 1, NotificationType = type, CreatedOn = DateTime.Now,
                MessageId = m.Id, ServerStatus = status, Sender = m.Sender, Recipients = m.Recipients, StatusCode = code, StatusText = text,
            });
        }

        IEnumerable<StoredMessage> Waiting()
        {
            return _messages.Where(m => m.Recipients.Any(r => !m.Confirmed.Contains(r)));
        }

        public GetMessageServerConfirmationOutput GetMessageServerConfirmation(GetMessageServerConfirmationInput request)
        {
            EnvelopeStructure envelope = Envelope.Deserialize<EnvelopeStructure>(FindMessage(request.MessageId).Xml);
            return new GetMessageServerConfirmationOutput(new ServerConfirmationPartStructure { ServerTransportMetadata = envelope.ServerTransportMetadata });
        }

        public GetMessageListOutput GetMessageList(GetMessageListInput request)
        {
            IEnumerable<StoredMessage> list = Waiting();
            if (request.AddresseeUnitId != null)
            {
                AddresseeUnit unit = _unitIds.Where(p => p.Value == request.AddresseeUnitId).Select(p => p.Key).FirstOrDefault();
                if (unit == null)
                    throw Business("Addressee unit " + request.AddresseeUnitId + " not found.");
                list = list.Where(m => m.Recipients.Contains(unit.EAddress));
            }
            List<StoredMessage> all = list.ToList();
            MessageHeader[] headers = all.Take(request.MaxResultCount)
                .Select(m => new MessageHeader { MessageId = m.Id, Sender = m.Sender, SentOn = m.SentOn, IsDelivered = m.Delivered }).ToArray();
            return new GetMessageListOutput(headers, all.Count > headers.Length);
        }

        public GetMessageOutput GetMessage(GetMessageInput request)
        {
            StoredMessage m = request.MessageId == null ? Waiting().FirstOrDefault() : FindMessage(request.MessageId);
            if (m == null)
                return new GetMessageOutput();
            if (!m.Delivered)
            {
                m.Delivered = true;
                Notify(m, NotificationType.MessageDelivered, MessageStatus.Delivered, null, null);
            }
            return new GetMessageOutput(
                Envelope.Deserialize<EnvelopeStructure>(m.Xml),
                m.Recipients,
                m.Recipients.FirstOrDefault(r => !m.Confirmed.Contains(r)) ?? m.Recipients[0],
                m.Files.Select(f => new AttachmentOutput { ContentId = f.Key, SectionCount = f.Value.Count }).ToArray());
        }

        public GetAttachmentSectionOutput GetAttachmentSection(GetAttachmentSectionInput request)
        {
            StoredMessage m = FindMessage(request.MessageId);
            List<byte[]> sections;
            if (request.ContentId == null || !m.Files.TryGetValue(request.ContentId, out sections) || request.SectionIndex < 0 || request.SectionIndex >= sections.Count)
                throw Business("Section " + request.SectionIndex + " of file " + request.ContentId + " not found.");
            return new GetAttachmentSectionOutput(sections[(int)request.SectionIndex]);
        }

        public ConfirmMessageOutput ConfirmMessage(ConfirmMessageInput request)
        {
            StoredMessage m = FindMessage(request.MessageId);
            ConfirmationEntryStructure entry = request.RecipientConfirmationPart == null || request.RecipientConfirmationPart.RecipientConfirmations == null
                ? null : request.RecipientConfirmationPart.RecipientConfirmations.FirstOrDefault();
            if (entry == null || !m.Recipients.Contains(entry.RecipientEAddress))
                throw Business("The confirmation names no recipient of message " + m.Id + ".");
            if (!m.Confirmed.Add(entry.RecipientEAddress))
                throw Business("Message " + m.Id + " is already confirmed by " + entry.RecipientEAddress + ".");
            m.Xml = Envelope.CombineEnvelopeParts(Envelope.EnvelopeElement, new[] { m.Xml, Envelope.Serialize(request.RecipientConfirmationPart) });
            if (entry.Accepted)
                Notify(m, NotificationType.MessageAccepted, MessageStatus.Accepted, entry.Code, entry.Text);
            else
                Notify(m, NotificationType.MessageRejected, MessageStatus.Rejected, entry.Code, entry.Text);
            return new ConfirmMessageOutput();
        }

        public GetNotificationListOutput GetNotificationList(GetNotificationListInput request)
        {
            Notification[] list = _notifications.Take(Math.Max(request.MaxResultCount, 0)).ToArray();
            return new GetNotificationListOutput(list, _notifications.Count > list.Length);
        }

        public ConfirmNotificationListOutput ConfirmNotificationList(ConfirmNotificationListInput request)
        {
            foreach (long id in request.NotificationIds ?? new long[0])
                if (_notifications.RemoveAll(n => n.Id == id) == 0)
                    throw Business("Notification " + id + " not found.");
            return new ConfirmNotificationListOutput();
        }

        public GetPublicKeyListOutput GetPublicKeyList(GetPublicKeyListInput request)
        {
            var keys = new List<RecipientPublicKey>();
            foreach (string eAddress in request.EAddresses ?? new string[0])
            {
                string file = _keysDirectory == null ? null : Path.Combine(_keysDirectory, eAddress + ".cer");
                if (file != null && File.Exists(file))
                    keys.Add(new RecipientPublicKey { EAddress = eAddress, PublicKey = Convert.ToBase64String(File.ReadAllBytes(file)) });
            }
            return new GetPublicKeyListOutput(keys.ToArray());
        }

        // ---- addressee units ----

        AddresseeUnit FindUnit(string owner, string eAddress)
        {
            AddresseeUnit u = _units.FirstOrDefault(x => x.AddresseeOwnerCode == owner && x.EAddress == eAddress);
            if (u == null)
                throw Business("Addressee unit " + eAddress + " of " + owner + " not found.");
            return u;
        }

        public CreateAddresseeUnitOutput CreateAddresseeUnit(CreateAddresseeUnitInput request)
        {
            AddresseeUnit unit = request.AddresseeUnit;
            if (IsKnownEAddress(unit.EAddress))
                throw Business("E-address " + unit.EAddress + " is already in use.");
            FindUnit(unit.AddresseeOwnerCode, unit.ParentEAddress);
            unit.Version = 1;
            _units.Add(unit);
            _unitIds[unit] = _unitIds.Values.Max() + 1;
            return new CreateAddresseeUnitOutput();
        }

        public GetAddresseeUnitOutput GetAddresseeUnit(GetAddresseeUnitInput request)
        {
            return new GetAddresseeUnitOutput(FindUnit(request.AddresseeOwnerCode, request.EAddress));
        }

        public UpdateAddresseeUnitOutput UpdateAddresseeUnit(UpdateAddresseeUnitInput request)
        {
            AddresseeUnit unit = request.AddresseeUnit;
            AddresseeUnit stored = FindUnit(unit.AddresseeOwnerCode, request.ActualEAddress ?? unit.EAddress);
            if (stored.Version != unit.Version)
                throw Business("Addressee unit " + stored.EAddress + " was changed by someone else (version " + stored.Version + ").");
            if (unit.EAddress != stored.EAddress && IsKnownEAddress(unit.EAddress))
                throw Business("E-address " + unit.EAddress + " is already in use.");
            long id = _unitIds[stored];
            _unitIds.Remove(stored);
            _units[_units.IndexOf(stored)] = unit;
            _unitIds[unit] = id;
            unit.Version = stored.Version + 1;
            return new UpdateAddresseeUnitOutput();
        }

        public DeleteAddresseeUnitOutput DeleteAddresseeUnit(DeleteAddresseeUnitInput request)
        {
            AddresseeUnit stored = FindUnit(request.AddresseeOwnerCode, request.EAddress);
            if (stored.Version != request.Version)
                throw Business("Addressee unit " + stored.EAddress + " was changed by someone else (version " + stored.Version + ").");
            if (_units.Any(u => u.ParentEAddress == stored.EAddress))
                throw Business("Addressee unit " + stored.EAddress + " has child units.");
            _units.Remove(stored);
            _unitIds.Remove(stored);
            return new DeleteAddresseeUnitOutput();
        }

        public SearchAddresseeUnitOutput SearchAddresseeUnit(SearchAddresseeUnitInput request)
        {
            List<AddresseeUnit> found = _units.Where(u => u.AddresseeOwnerCode == request.AddresseeOwnerCode
                && (request.EAddress == null || u.EAddress == request.EAddress)
                && (request.TypeCode == null || u.TypeCode == request.TypeCode)
                && (request.AddresseeUnitOwner == null || request.AddresseeUnitOwner.Title == null || (u.Owner != null && u.Owner.Title == request.AddresseeUnitOwner.Title))).ToList();
            AddresseeUnit[] page = found.Take((int)_pageSize).ToArray();
            return new SearchAddresseeUnitOutput(page, found.Count > page.Length);
        }

        public ValidateEAddressOutput ValidateEAddress(ValidateEAddressInput request)
        {
            string prefix = request.Type == AddresseePersonType.NaturalPerson ? "_PRIVATE@" : "_DEFAULT@";
            return new ValidateEAddressOutput((request.EAddresses ?? new string[0]).Select(e =>
            {
                string reason = e == null || !e.StartsWith(prefix) || e.Length == prefix.Length || !e.Substring(prefix.Length).All(char.IsDigit)
                    ? "E-address must be " + prefix + " followed by the identification number."
                    : IsKnownEAddress(e) ? "E-address is already in use." : null;
                return new EAddressValidationResult { EAddress = e, IsValid = reason == null, Reason = reason };
            }).ToArray());
        }

        // ---- addressees ----

        public ActivateNaturalPersonAccountOutput ActivateNaturalPersonAccount(ActivateNaturalPersonAccountInput request)
        {
            SetStatus(FindAddressee(request.Owner.Code, "NaturalPerson"), "Active");
            return new ActivateNaturalPersonAccountOutput();
        }

        public ActivateLegalPersonAccountOutput ActivateLegalPersonAccount(ActivateLegalPersonAccountInput request)
        {
            SetStatus(FindAddressee(request.Owner.Code, "LegalPerson"), "Active");
            return new ActivateLegalPersonAccountOutput();
        }

        public DeactivateNaturalPersonOutput DeactivateNaturalPerson(DeactivateNaturalPersonInput request)
        {
            // This stub throws NotSupportedException on every call, where the real service handles
            // the request. Status changes here go only through the activate methods and
            // AddresseeStatusUpdateAsyncStart.
            throw new NotSupportedException();
        }

        public DeactivateLegalPersonOutput DeactivateLegalPerson(DeactivateLegalPersonInput request)
        {
            // This stub throws NotSupportedException on every call, where the real service handles
            // the request, as with DeactivateNaturalPerson.
            throw new NotSupportedException();
        }

        public DeanullAddresseeOutput DeanullAddressee(DeanullAddresseeInput request)
        {
            Addressee a = FindAddressee(request.IdentificationNumber, request.AddresseeType.ToString());
            if (!a.Deleted)
                throw Business("Addressee " + a.Id + " is not marked for deletion.");
            a.Deleted = false;
            a.Version = ++_version;
            return new DeanullAddresseeOutput();
        }

        public CreateInstitutionOutput CreateInstitution(CreateInstitutionInput request)
        {
            if (_addressees.Any(a => a.Id == request.Owner.Code))
                throw Business("Addressee " + request.Owner.Code + " already exists.");
            var a = new Addressee { Id = request.Owner.Code, Type = "LegalPerson", EAddress = "_DEFAULT@" + request.Owner.Code, Owner = request.Owner };
            _addressees.Add(a);
            SetStatus(a, "Active");
            var unit = new AddresseeUnit { AddresseeOwnerCode = a.Id, EAddress = a.EAddress, ParentEAddress = "", TypeCode = request.TypeCode, Version = 1, Owner = request.Owner };
            _units.Add(unit);
            _unitIds[unit] = _unitIds.Values.Max() + 1;
            return new CreateInstitutionOutput();
        }

        public GetActiveBulkReferenceNumberOutput GetActiveBulkReferenceNumber(GetActiveBulkReferenceNumberInput request)
        {
            string reference;
            if (request.BulkOperationCode == null || !_bulk.TryGetValue(request.BulkOperationCode, out reference))
                throw Business("No active bulk operation " + request.BulkOperationCode + ".");
            return new GetActiveBulkReferenceNumberOutput(reference);
        }

        public GetInitialAddresseeRecordListOutput GetInitialAddresseeRecordList(GetInitialAddresseeRecordListInput request)
        {
            int start = request.Token == null ? 0 : int.Parse(request.Token);
            AddresseeRecord[] page = _addressees.Skip(start).Take((int)_pageSize).Select(ToRecord).ToArray();
            int next = start + page.Length;
            return new GetInitialAddresseeRecordListOutput(page, next < _addressees.Count ? next.ToString() : null);
        }

        public GetChangedAddresseeRecordListOutput GetChangedAddresseeRecordList(GetChangedAddresseeRecordListInput request)
        {
            List<Addressee> changed = _addressees.Where(a => a.Version > request.LastVersion).OrderBy(a => a.Version).ToList();
            return new GetChangedAddresseeRecordListOutput(changed.Take((int)_pageSize).Select(ToRecord).ToArray(), changed.Count > _pageSize);
        }

        public GetChangedAddresseeRecordListAsyncStartOutput GetChangedAddresseeRecordListAsyncStart(GetChangedAddresseeRecordListAsyncStartInput request)
        {
            return new GetChangedAddresseeRecordListAsyncStartOutput { RequestId = StartRequest(new Request { LastVersion = request.LastVersion }) };
        }

        public GetChangedAddresseeRecordListAsyncResultOutput GetChangedAddresseeRecordListAsyncResult(GetChangedAddresseeRecordListAsyncResultInput request)
        {
            Request r;
            if (request.RequestId == null || !_requests.TryGetValue(request.RequestId, out r))
                return new GetChangedAddresseeRecordListAsyncResultOutput(request.RequestId, GetChangedAddresseeRecordListAsyncRequestStatus.Failed, null, "Request " + request.RequestId + " not found.");
            int count = _addressees.Count(a => a.Version > r.LastVersion);
            return new GetChangedAddresseeRecordListAsyncResultOutput(request.RequestId, GetChangedAddresseeRecordListAsyncRequestStatus.Completed,
                "changed-" + r.LastVersion + "-" + count + ".xml", null);
        }

        public GetChangedAddresseeRecordListAsyncConfirmOutput GetChangedAddresseeRecordListAsyncConfirm(GetChangedAddresseeRecordListAsyncConfirmInput request)
        {
            FindRequest(request.RequestId);
            _requests.Remove(request.RequestId);
            return new GetChangedAddresseeRecordListAsyncConfirmOutput();
        }

        public ValidateAddresseesAsyncStartOutput ValidateAddresseesAsyncStart(ValidateAddresseesAsyncStartInput request)
        {
            string[] valid = (request.IdentificationNumbers ?? new string[0])
                .Where(id => _addressees.Any(a => a.Id == id && a.Status == "Active" && !a.Deleted)).ToArray();
            return new ValidateAddresseesAsyncStartOutput { RequestId = StartRequest(new Request { Valid = valid }) };
        }

        public ValidateAddresseesAsyncResultOutput ValidateAddresseesAsyncResult(ValidateAddresseesAsyncResultInput request)
        {
            return new ValidateAddresseesAsyncResultOutput { ValidIdentificationNumbers = FindRequest(request.RequestId).Valid };
        }

        public ValidateAddresseesAsyncConfirmOutput ValidateAddresseesAsyncConfirm(ValidateAddresseesAsyncConfirmInput request)
        {
            FindRequest(request.RequestId);
            _requests.Remove(request.RequestId);
            return new ValidateAddresseesAsyncConfirmOutput();
        }

        public AddresseeOwnerUpdateAsyncStartOutput AddresseeOwnerUpdateAsyncStart(AddresseeOwnerUpdateAsyncStartInput request)
        {
            var journal = new List<ResultJournalRecord>();
            foreach (AddresseeOwnerUpdate update in request.Addressees ?? new AddresseeOwnerUpdate[0])
            {
                Addressee a = _addressees.FirstOrDefault(x => x.Id == update.IdentificationNumber && x.Type == request.AddresseeType.ToString());
                if (a == null)
                    journal.Add(new ResultJournalRecord { IdentificationNumber = update.IdentificationNumber, ResultCode = "NOT_FOUND", ResultText = "Addressee not found." });
                else
                {
                    a.Owner = update.Owner;
                    a.Version = ++_version;
                    journal.Add(new ResultJournalRecord { IdentificationNumber = a.Id, ResultCode = "OK" });
                }
            }
            return new AddresseeOwnerUpdateAsyncStartOutput { RequestId = StartRequest(new Request { Journal = journal }) };
        }

        public AddresseeStatusUpdateAsyncStartOutput AddresseeStatusUpdateAsyncStart(AddresseeStatusUpdateAsyncStartInput request)
        {
            var journal = new List<ResultJournalRecord>();
            string requestId = StartRequest(new Request { Journal = journal });
            foreach (string id in request.IdentificationNumbers ?? new string[0])
            {
                Addressee a = _addressees.FirstOrDefault(x => x.Id == id && x.Type == request.AddresseeType.ToString());
                if (a == null)
                    journal.Add(new ResultJournalRecord { IdentificationNumber = id, ResultCode = "NOT_FOUND", ResultText = "Addressee not found." });
                else if (a.LockedBy != null)
                    journal.Add(new ResultJournalRecord { IdentificationNumber = id, ResultCode = "LOCKED", ResultText = "Locked by request " + a.LockedBy + "." });
                else
                {
                    SetStatus(a, request.Status.ToString());
                    a.LockedBy = requestId;
                    journal.Add(new ResultJournalRecord { IdentificationNumber = id, ResultCode = "OK" });
                }
            }
            return new AddresseeStatusUpdateAsyncStartOutput { RequestId = requestId };
        }

        public AddresseeStatusUpdateAsyncUnlockOutput AddresseeStatusUpdateAsyncUnlock(AddresseeStatusUpdateAsyncUnlockInput request)
        {
            FindRequest(request.RequestId);
            foreach (Addressee a in _addressees.Where(x => x.LockedBy == request.RequestId))
                a.LockedBy = null;
            return new AddresseeStatusUpdateAsyncUnlockOutput();
        }

        public GetResultJournalOutput GetResultJournal(GetResultJournalInput request)
        {
            Request r = FindRequest(request.RequestId);
            if (r.Journal == null)
                throw Business("Request " + request.RequestId + " has no result journal.");
            return new GetResultJournalOutput(request.RequestId, "COMPLETED",
                r.Journal.Count(j => j.ResultCode == "OK") + " of " + r.Journal.Count + " done", r.Journal.ToArray());
        }

        public GetAccountStatusHistoryAsyncStartOutput GetAccountStatusHistoryAsyncStart(GetAccountStatusHistoryAsyncStartInput request)
        {
            return new GetAccountStatusHistoryAsyncStartOutput { RequestId = StartRequest(new Request { LastVersion = request.LastVersion }) };
        }

        public GetAccountStatusHistoryAsyncResultOutput GetAccountStatusHistoryAsyncResult(GetAccountStatusHistoryAsyncResultInput request)
        {
            Request r = FindRequest(request.RequestId);
            List<AddresseeStatus> changes = _history.Where(h => h.Version > r.LastVersion).OrderBy(h => h.Version).ToList();
            AddresseeStatus[] page = changes.Take((int)_pageSize).ToArray();
            return new GetAccountStatusHistoryAsyncResultOutput(request.RequestId, page.Length == 0 ? null : page, changes.Count > page.Length);
        }

        public GetAccountStatusHistoryAsyncConfirmOutput GetAccountStatusHistoryAsyncConfirm(GetAccountStatusHistoryAsyncConfirmInput request)
        {
            FindRequest(request.RequestId);
            _requests.Remove(request.RequestId);
            return new GetAccountStatusHistoryAsyncConfirmOutput();
        }
    }
}
