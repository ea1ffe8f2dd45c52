/*
 * Calls TelemaCOM as a COM host would, using the base address of a service started for each test
 * plus "api" as the endpoint. Every test has its own temp folder, which also holds the log file
 * set on Lorlarex.Data.Telema.LogFile. Dispose releases the COM object and the service and then
 * deletes that folder. The tests cover sending, fetching and marking with a key, the failures for
 * a wrong key, an unknown document and no Init, and the certificate login with its log window.
 */
using System;
using System.IO;
using System.Linq;
using Lorlarex.Win;
using Xunit;

namespace Security.Tests
{
    /// <summary>TelemaCOM, as the host calls it through COM, against the Telema stand-in.</summary>
    [Collection("ConfigurationForm")] // one at a time with the other tests that open forms
    public class TelemaTests : IDisposable
    {
        private readonly Services.Telema telema = new Services.Telema();
        private readonly string endpoint;
        /// <summary>
        /// A fresh GUID in the name keeps each test's files apart from any other run.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "telema-" + Guid.NewGuid().ToString("N"));
        private readonly TelemaCOM com = new TelemaCOM();

        public TelemaTests()
        {
            endpoint = telema.Start() + "api";
            Directory.CreateDirectory(folder);
            // LogFile is static, so every new instance points it at its own folder before any call
            // writes.
            Lorlarex.Data.Telema.LogFile = Path.Combine(folder, "Telema.log");
        }

        public void Dispose()
        {
            com.Dispose();
            telema.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SentDocument_IsReceivedBack_AndGoneOnceMarked()
        {
            Assert.True(com.Init(endpoint, "tk-01-5f2c9a", "LV-EDI-01"));
            string up = Path.Combine(folder, "R-200.sv3up");
            File.WriteAllText(up, "<sv3><doc no=\"R-200\"/></sv3>");
            // sendDocument returns a string array: element 1 is the delivery status, and element 0
            // is the id the fetched file is named after.
            var sent = (string[])com.sendDocument(up, "4751000000001", "Lorlarex Demo SIA", "40003000999", "LV40003000999");
            Assert.Equal("delivered", sent[1]);

            string inbox = Directory.CreateDirectory(Path.Combine(folder, "in")).FullName;
            // The count of fetched documents is 1, and the folder ends up with three files in
            // total, one of them the sent body under its id.
            Assert.Equal(1, com.getDocsToImport(inbox));
            Assert.Equal("<sv3><doc no=\"R-200\"/></sv3>", File.ReadAllText(Path.Combine(inbox, sent[0] + ".sv3up")));
            Assert.Equal(3, Directory.GetFiles(inbox).Length);

            // T1001 is marked alone and T1002 together with the sent id; after that, a fetch into
            // a new folder returns 0.
            Assert.True(com.markDocumentReceived("T1001", "4751000000001", "Lorlarex Demo SIA", "40003000999", "LV40003000999"));
            Assert.True(com.markMultipleDocumentReceived(new[] { "T1002", sent[0] }, "4751000000001", "Lorlarex Demo SIA", "40003000999", "LV40003000999"));
            Assert.Equal(0, com.getDocsToImport(Directory.CreateDirectory(Path.Combine(folder, "again")).FullName));
            com.logSessionEnd();
            Assert.Contains("3 received, 3 marked received, 1 sent", File.ReadAllText(Lorlarex.Data.Telema.LogFile));
        }

        [Fact]
        public void WrongKey_UnknownDocument_AndNoConnection_GiveFailures()
        {
            // Without a successful Init, fetching returns -1.
            Assert.Equal(-1, com.getDocsToImport(folder));
            Assert.False(com.Init(endpoint, "nepareiza", "LV-EDI-01"));
            // After the failed Init, sendDocument returns the one-element array "fail", even for a
            // file that was never created.
            Assert.Equal(new[] { "fail" }, (string[])com.sendDocument(Path.Combine(folder, "x.sv3up"), "", "", "", ""));
            Assert.True(com.Init(endpoint, "tk-01-5f2c9a", "LV-EDI-01"));
            Assert.False(com.markDocumentReceived("T9999", "4751000000001", "", "", ""));
            string log = File.ReadAllText(Lorlarex.Data.Telema.LogFile);
            Assert.Contains("Failed @Init() - Initializes Telema connection. Error msg:Channel: 401", log);
            Assert.Contains("Failed @markDocumentReceived(). Error msg:Received: 404", log);
        }

        [Fact]
        public void LegacySoapMode_ReadsTheInbox_AndTheLogWindowShowsErrors()
        {
            string certificate = Path.Combine(folder, "telema-client.pfx");
            // A certificate for "edi01" is exported as PFX with the password that both InitLegacy
            // calls pass, then written into the test folder.
            File.WriteAllBytes(certificate, DivStandIn.TestCertificate.Create("edi01").Export(System.Security.Cryptography.X509Certificates.X509ContentType.Pfx, "Klients-1"));
            Assert.False(com.InitLegacy(certificate, "Klients-1", endpoint, "edi01", "nepareizi"));
            Assert.True(com.InitLegacy(certificate, "Klients-1", endpoint, "edi01", "Soap-01"));
            Assert.Equal(1, com.getDocsToImport(folder));
            Assert.True(File.Exists(Path.Combine(folder, "T1002.sv3")));
            // openLogForm fills com.form, and its first control carries the log text, including
            // the 401 from the failed login.
            com.openLogForm();
            Assert.Contains("Error msg:Channel: 401", com.form.Controls[0].Text);
        }
    }
}
