/*
 * Runs the Firmas.lv client functions against a local Services.Firmas server that the class
 * fixture starts once for the whole class. Each test logs in through FirmasCommonFunctions and
 * hands the returned session ID on to the session check, the watched-company list and
 * MonitoringFunctions. Whether MonitoringFunctions reports new events depends on
 * Settings.Default.LastMonitoringVisitDate, so each test sets that value before every check.
 */
using System;
using Lorlarex.Win.Forms.Firmas;
using Lorlarex.Win.Properties;
using Xunit;
using static Lorlarex.Win.Common.CommonFunctions;

namespace Security.Tests
{
    /// <summary>Firmas.lv login, session, watched list and monitoring check against the stand-in.</summary>
    [Collection("ConfigurationForm")] // one at a time with the other tests that open forms and set Settings
    public class FirmasTests : IClassFixture<FirmasTests.StandIn>
    {
        /// <summary>
        /// xUnit builds one instance for the class: the constructor starts the server and Dispose
        /// stops it after the last test.
        /// </summary>
        public class StandIn : IDisposable
        {
            private readonly Services.Firmas firmas = new Services.Firmas();
            /// <summary>
            /// The address Start returns, with "api/" appended, is where the client functions read
            /// the Firmas address from Settings.
            /// </summary>
            public StandIn() { Settings.Default.FirmasAddress = firmas.Start() + "api/"; }
            public void Dispose() { firmas.Dispose(); }
        }

        /// <summary>
        /// The parameter is here only so that xUnit builds the fixture before these tests run.
        /// </summary>
        public FirmasTests(StandIn standIn) { }

        /// <summary>
        /// Fails the test unless login succeeds and the reported used count is "3", then returns
        /// the session ID for later calls.
        /// </summary>
        private static string LogIn(string user, string password)
        {
            string sessionID = null, profiles = null, used = null, end = null;
            Assert.True(FirmasCommonFunctions.LogInToFirmas(user, password, ref sessionID, ref profiles, ref used, ref end));
            Assert.Equal("3", used);
            return sessionID;
        }

        [Fact]
        public void LogsIn_ListsWatchedCompanies_AndSeesNewEvents()
        {
            string sessionID = LogIn("uzraugs", "Firmas-77");
            Assert.True(FirmasCommonFunctions.CheckSession(sessionID));
            // The expected codes are in sorted order, and ConvertAll keeps only each entry's Value
            // for the comparison.
            Assert.Equal(new[] { "40003000011", "40003000055", "40008000123" },
                FirmasCommonFunctions.GetUserMonitoringList(sessionID).ConvertAll(c => c.Value));
            Settings.Default.LastMonitoringVisitDate = new DateTime(2024, 2, 10);
            // Passes an empty session ID, unlike the test below, which passes a live one.
            Assert.True(new MonitoringFunctions().CheckNewMonitoringEvents("uzraugs", "Firmas-77", ""));
        }

        [Fact]
        public void WrongPassword_GivesNoSession()
        {
            string sessionID = null, profiles = null, used = null, end = null;
            Assert.False(FirmasCommonFunctions.LogInToFirmas("uzraugs", "nepareizi", ref sessionID, ref profiles, ref used, ref end));
            // An unknown session ID is rejected as well as a wrong password.
            Assert.False(FirmasCommonFunctions.CheckSession("nav-tadas"));
        }

        [Fact]
        public void StillValidSession_IsReused_AndNoEventAfterLastVisit_GivesFalse()
        {
            string sessionID = LogIn("uzraugs", "Firmas-77");
            var monitoring = new MonitoringFunctions();
            Settings.Default.LastMonitoringVisitDate = new DateTime(2024, 2, 10);
            Assert.True(monitoring.CheckNewMonitoringEvents("uzraugs", "Firmas-77", sessionID));
            // Only the last-visit date changes between the two calls with the same session, so
            // events exist after the earlier date and none after the later one.
            Settings.Default.LastMonitoringVisitDate = new DateTime(2024, 2, 21);
            Assert.False(monitoring.CheckNewMonitoringEvents("uzraugs", "Firmas-77", sessionID));
        }

        [Fact]
        public void StripXmlDocumentNamespace_AlsoDropsTheNamePrefixes()
        {
            var document = new System.Xml.XmlDocument();
            // Both the element names and the attribute carry the namespace prefix.
            document.LoadXml("<f:firma xmlns:f=\"urn:firmas\" f:kods=\"40003000011\"><f:nosaukums>SIA A</f:nosaukums></f:firma>");
            // The stripped document must answer unprefixed XPath and attribute lookups.
            var clean = XmlUtils.StripXmlDocumentNamespace(document);
            Assert.Equal("SIA A", clean.SelectSingleNode("/firma/nosaukums").InnerText);
            Assert.Equal("40003000011", clean.DocumentElement.GetAttribute("kods"));
        }
    }
}
