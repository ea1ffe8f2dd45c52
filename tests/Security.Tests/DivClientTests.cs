using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using Eltalor.Div.Client;
using Eltalor.Div.Client.Configuration;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The Div client's jobs against a fresh service stand-in (stubs/Services/Div) for each test.
    /// </summary>
    public sealed class DivClientTests : IDisposable
    {
        /// <summary>
        /// The tests put a recipient's certificate into _keys under this e-address plus ".cer";
        /// every message is sent from Sender to Recipient through the same client, so the client
        /// reads back its own mail.
        /// </summary>
        const string Sender = "_DEFAULT@40000000001";
        const string Recipient = "_DEFAULT@40000000002";

        readonly string _address;
        readonly string _keys;
        System.Diagnostics.Process _host;
        readonly IntegrationClient _client;

        public DivClientTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _address = "http://127.0.0.1:" + port + "/div";
            // Format "N" gives 32 hex digits with no hyphens, so each test gets its own directory
            // and key files from one test never reach another.
            _keys = Path.Combine(Path.GetTempPath(), "div-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_keys);
            // The client is built only after StartStandIn returns, so it is not created before the
            // host has written its first line.
            _host = StartStandIn();
            _client = new IntegrationClient(new ClientConfiguration(_address));
        }

        System.Diagnostics.Process StartStandIn()
        {
            // The stand-in runs in a process of its own: Mono's WCF host leaves completed ambient transactions on the
            // pool threads it dispatches on, which would then refuse the database connections of other tests.
            var host = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono",
                $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DivStandIn.exe")}\" {_address} \"{DivStandIn.Program.DefaultDataFile}\" \"{_keys}\"")
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            // Blocks until the host writes its first line to standard output, so no test call is
            // made before then; the text of that line is ignored.
            host.StandardOutput.ReadLine();
            return host;
        }

        /// <summary>
        /// The client is disposed before the host is killed.
        /// NoService_IsTechnicalError_UntilServiceIsBack replaces _host, so Kill hits whichever
        /// process is current and is skipped when that one has already exited.
        /// </summary>
        public void Dispose()
        {
            _client.Dispose();
            if (!_host.HasExited) _host.Kill();
            // Deleting recursively also removes any certificate files a test wrote.
            Directory.Delete(_keys, true);
        }

        /// <summary>
        /// Every message gets the same title and ClientMessageId "INV-1", one recipient and one
        /// file named "invoice.txt"; only the content changes between tests.
        /// </summary>
        IntegrationMessage NewMessage(byte[] content)
        {
            var message = new IntegrationMessage { SenderEAddress = Sender, Title = "Invoice", ClientMessageId = "INV-1" };
            message.Recipients.Add(Recipient);
            message.Files.Add(content, "invoice.txt");
            return message;
        }

        [Fact]
        public void SendMessage_EncryptedFileInSections_ComesBackWhole()
        {
            var certificate = DivStandIn.TestCertificate.Create("recipient");
            File.WriteAllBytes(Path.Combine(_keys, Recipient + ".cer"), certificate.RawData);
            // The 1000 lines "row 0" to "row 999" come to 10×5 + 90×6 + 900×7 = 6,890 characters
            // plus 999 newlines, so 7,889 bytes.
            byte[] content = Encoding.UTF8.GetBytes(string.Join("\n", Enumerable.Range(0, 1000).Select(i => "row " + i)));

            string id = _client.SendMessage(NewMessage(content));
            // GetServerConfirmation is asked for the id that SendMessage returned, and it must
            // report that same id.
            Assert.Equal(id, _client.GetServerConfirmation(id).MessageId);

            IntegrationMessage received = _client.GetMessage();
            Assert.Equal(id, received.MessageId);
            Assert.Equal(Sender, received.SenderEAddress);
            MessageFile file = received.Files.Single();
            // With a FileReceiveContext built from the recipient's certificate, the original bytes
            // come back. Without one (next line) they differ, so the client only returns the plain
            // content when it is given the matching certificate.
            Assert.Equal(content, _client.GetMessageFileContent(file, new FileReceiveContext(received, certificate)));
            Assert.NotEqual(content, _client.GetMessageFileContent(file));

            // Once the message is confirmed, GetMessage returns null, so the confirmed message is
            // no longer handed out.
            _client.ConfirmMessage(received);
            Assert.Null(_client.GetMessage());
        }

        [Fact]
        public void ConfirmMessage_Rejected_NotifiesSenderWithCodeAndText()
        {
            // This test writes no certificate to _keys, and it reads the file without a receive
            // context and still gets bytes 1, 2, 3 back.
            string id = _client.SendMessage(NewMessage(new byte[] { 1, 2, 3 }));
            Assert.Equal(new[] { id }, _client.GetMessageHeaders().Select(h => h.MessageId));
            IntegrationMessage received = _client.GetMessage(id);
            Assert.Equal(new byte[] { 1, 2, 3 }, _client.GetMessageFileContent(received.Files[0]));
            // Passing false with a code and a text rejects the message rather than accepting it.
            _client.ConfirmMessage(received, false, "WRONG_FORMAT", "Not an invoice");

            List<Notification> notifications = _client.GetNotifications();
            // The sender gets two notifications in this order: delivered first, then rejected,
            // which is why index 1 carries the rejection text. Confirming them empties the list.
            Assert.Equal(new[] { NotificationType.MessageDelivered, NotificationType.MessageRejected }, notifications.Select(n => n.NotificationType).ToArray());
            Assert.Equal("Not an invoice", notifications[1].StatusText);
            _client.ConfirmNotifications(notifications);
            Assert.Empty(_client.GetNotifications());
        }

        [Fact]
        public void AddresseeUnit_CreateGetUpdateDelete()
        {
            // The new unit hangs under Recipient. It starts at version 1, and UpdateAddresseeUnit,
            // given the old e-address as its second argument, renames it. The version rises to 2
            // and the owner title is kept; after the delete, a lookup throws BusinessException.
            var unit = new AddresseeUnit { AddresseeOwnerCode = "40000000002", EAddress = "SALES@40000000002", ParentEAddress = Recipient, TypeCode = "DEPARTMENT" };
            unit.Owner.Title = "Sales";
            _client.CreateAddresseeUnit(unit);

            AddresseeUnit stored = _client.GetAddresseeUnit("40000000002", "SALES@40000000002");
            Assert.Equal(1, stored.Version);
            stored.EAddress = "TRADE@40000000002";
            _client.UpdateAddresseeUnit(stored, "SALES@40000000002");

            AddresseeUnit updated = _client.GetAddresseeUnit("40000000002", "TRADE@40000000002");
            Assert.Equal(2, updated.Version);
            Assert.Equal("Sales", updated.Owner.Title);
            _client.DeleteAddresseeUnit(updated);
            Assert.Throws<BusinessException>(() => _client.GetAddresseeUnit("40000000002", "TRADE@40000000002"));
        }

        [Fact]
        public void ValidateEAddress_ForPersonType()
        {
            // ValidateEAddress takes an array and returns a result per address; Single also checks
            // that one address gives exactly one result.
            EAddressValidationResult result = _client.ValidateEAddress(new[] { "_PRIVATE@01019900009" }, AddreesseePersonType.NaturalPerson).Single();
            Assert.Equal("_PRIVATE@01019900009", result.EAddress);
            Assert.True(result.IsValid);
        }

        [Fact]
        public void GetInitialAddresseeRecords_PagesWithToken()
        {
            // The first page is asked for with a null token, and the loop goes on while a token
            // comes back. The count of 4 therefore holds whatever the page size, and one of the
            // four records must carry the status "Deleted".
            string token;
            var all = new List<AddresseeRecord>(_client.GetInitialAddresseeRecords(null, out token));
            while (token != null)
                all.AddRange(_client.GetInitialAddresseeRecords(token, out token));
            Assert.Equal(4, all.Count);
            Assert.Equal("Deleted", all.Single(r => r.IdentificationNumber == "01019900002").Status);
        }

        [Fact]
        public void GetChangedAddresseeRecords_SinceVersion_SyncAndAsync()
        {
            bool more;
            // Asking for changes after version 2 gives versions 3 and 4 in that order, with more
            // set to false.
            Assert.Equal(new long[] { 3, 4 }, _client.GetChangedAddresseeRecords(2, out more).Select(r => r.Version));
            Assert.False(more);

            // The async form of the same query follows Start, Result, Confirm. After Confirm, the
            // same request id reports Failed instead of Completed.
            string requestId = _client.GetChangedAddresseeRecordsAsyncStart(2);
            ChangedAddresseeRecordsAsyncResult result = _client.GetChangedAddresseeRecordsAsyncResult(requestId);
            Assert.Equal(AsyncRequestStatus.Completed, result.Status);
            Assert.Equal("changed-2-2.xml", result.FtpFileName);
            _client.GetChangedAddresseeRecordsAsyncConfirm(requestId);
            Assert.Equal(AsyncRequestStatus.Failed, _client.GetChangedAddresseeRecordsAsyncResult(requestId).Status);
        }

        [Fact]
        public void ActivatePersonAccount_ShowsInStatusHistory()
        {
            _client.ActivatePersonAccount(AddreesseePersonType.NaturalPerson, new Owner { Code = "01019900001" });
            // A history started at 4 shows the account just activated as "Active"; one started at
            // 5 (last line) lists no addressees.
            string requestId = _client.GetAccountStatusHistoryAsyncStart(4);
            AccountStatusHistoryAsyncResult history = _client.GetAccountStatusHistoryAsyncResult(requestId);
            Assert.Equal("Active", history.Addressees.Single(a => a.IdentificationNumber == "01019900001").Status);
            _client.GetAccountStatusHistoryAsyncConfirm(requestId);

            Assert.Empty(_client.GetAccountStatusHistoryAsyncResult(_client.GetAccountStatusHistoryAsyncStart(5)).Addressees);
        }

        [Fact]
        public void GetActiveBulkReferenceNumber_ByCode()
        {
            Assert.Equal("BULK-2024-0001", _client.GetActiveBulkReferenceNumber("OWNER_UPDATE"));
        }

        // ---- error paths ----

        [Fact]
        public void UpdateAddresseeUnit_StaleVersion_IsBusinessError_ThenSearchWorks()
        {
            // The unit is read at version 1, and the first update succeeds. The second sends the
            // same object again and is refused with a message naming version 2.
            AddresseeUnit unit = _client.GetAddresseeUnit("40000000001", "ACCOUNTING@40000000001");
            _client.UpdateAddresseeUnit(unit);
            var error = Assert.Throws<BusinessException>(() => _client.UpdateAddresseeUnit(unit));
            Assert.Contains("version 2", error.Message);

            bool more;
            // The search after the refused update shows that the client still works after a
            // BusinessException.
            List<AddresseeUnit> units = _client.SearchAddresseeUnits(new AddresseeUnitSearchCriteria { AddresseeOwnerCode = "40000000001", TypeCode = "DEPARTMENT" }, out more);
            Assert.Equal(new[] { "ACCOUNTING@40000000001" }, units.Select(u => u.EAddress));
            Assert.False(more);
        }

        [Fact]
        public void FileReceiveContext_OtherCertificate_IsRefused()
        {
            // The message is encrypted for a certificate made under the name "recipient". Building
            // the receive context with a different, newly made certificate already throws
            // TechnicalException, before any content is read.
            File.WriteAllBytes(Path.Combine(_keys, Recipient + ".cer"), DivStandIn.TestCertificate.Create("recipient").RawData);
            _client.SendMessage(NewMessage(new byte[] { 1 }));
            IntegrationMessage received = _client.GetMessage();
            Assert.Throws<TechnicalException>(() => new FileReceiveContext(received, DivStandIn.TestCertificate.Create("other")));
        }

        [Fact]
        public void NoService_IsTechnicalError_UntilServiceIsBack()
        {
            // WaitForExit makes sure the host is gone before the call, so the call fails with
            // TechnicalException.
            _host.Kill();
            _host.WaitForExit();
            Assert.Throws<TechnicalException>(() => _client.GetActiveBulkReferenceNumber("OWNER_UPDATE"));

            // The host is restarted on the same address and the same client is used again, with no
            // new client built. The restarted host reads the data file again, which is why the
            // unit is back at version 1.
            _host = StartStandIn();
            Assert.Equal(1, _client.GetAddresseeUnit("40000000001", "ACCOUNTING@40000000001").Version);
        }

        [Fact]
        public void Configuration_MissingSectionOrAddress_IsTechnicalError()
        {
            // Both an unknown configuration section name and a configuration with no address fail
            // in the constructor, not at the first call.
            Assert.Throws<TechnicalException>(() => new IntegrationClient("no.such.section"));
            Assert.Throws<TechnicalException>(() => new IntegrationClient(new ClientConfiguration()));
        }
    }
}
