/*
 * Builds a DisbursementWithPartner report from in-memory balance, company and period tables and
 * reads back its laid-out texts through Texts. The first test checks the Latvian statement with a
 * period, comparing the signature and contact lines with values read through the DbSession. The
 * second builds the English statement with a null period. Both construct a DbSession before
 * building the report.
 */
using System;
using System.Data;
using System.Linq;
using DevExpress.XtraReports.UI;
using Lorlarex.Data;
using Lorlarex.Win;
using Xunit;

namespace Security.Tests
{
    /// <summary>The reconciliation statement (Host reconciliation) built from the host's tables and the session.</summary>
    [Collection("ConfigurationForm")]
    public class ReconciliationTests
    {
        [Fact]
        public void Statement_HoldsTheHostTablesAndTheSessionTexts()
        {
            // The expected own-company and contact lines are built from GetDataFromDPD and
            // GetDataFromDUD, so the test holds whatever the database stores.
            DbSession db = new DbSession(TestDb.Server, TestDb.Database, TestDb.User, TestDb.Password);
            DataTable period = new DataTable();
            period.Columns.Add("From", typeof(DateTime));
            period.Columns.Add("Till", typeof(DateTime));
            // A single row from 1 January to 31 March 2024, expected in the text as "no 01.01.2024
            // līdz 31.03.2024".
            period.Rows.Add(new DateTime(2024, 1, 1), new DateTime(2024, 3, 31));

            string[] texts = Texts(new DisbursementWithPartner(Balance(), Companies(), period, "Lūdzam atbildēt.", "", false));

            Assert.Equal("Akts par savstarpējo norēķinu salīdzināšanu", texts[0]);
            Assert.Contains("salīdzinot minēto uzņēmumu savstarpējos norēķinus un pārbaudot apgrozījumu par laika intervālu no 01.01.2024 līdz 31.03.2024 konstatējam sekojošo atlikumu", texts);
            Assert.Contains("Saskaņā ar " + db.GetDataFromDPD(6) + " datiem|Saskaņā ar SIA \"Koks\" datiem", texts);
            // The balance row becomes a table row of document, debit formatted with "F" under the
            // current culture, and an empty cell for the DBNull credit.
            Assert.Contains("Rēķins Nr. 15|" + 1210m.ToString("F") + "|", texts);
            Assert.Contains("Lūdzam atbildēt.", texts);
            Assert.Contains("Kontaktpersona " + db.GetDataFromDUD(50) + " " + db.GetDataFromDUD(51) + " (" + db.GetDataFromDUD(52) + ")", texts);
        }

        [Fact]
        public void EnglishStatementWithoutPeriod_LeavesThePeriodOut()
        {
            // The session object is not kept; only its construction happens before the report is
            // built.
            new DbSession(TestDb.Server, TestDb.Database, TestDb.User, TestDb.Password);
            string[] texts = Texts(new DisbursementWithPartner(Balance(), Companies(), null, "", "", true));

            Assert.Equal("Reconciliation statement", texts[0]);
            // Index 3 counts controls by top position, so any layout change shifts it; the
            // trailing space belongs to the expected text.
            Assert.Equal("Turnover and account balance ", texts[3]);
            Assert.Contains("According SIA \"Koks\"", texts.Single(t => t.StartsWith("According ")));
        }

        private static DataTable Balance()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Doc").Caption = "Dokuments";
            table.Columns.Add("Debit", typeof(decimal)).Caption = "Debets";
            table.Columns.Add("Credit", typeof(decimal)).Caption = "Kredīts";
            table.Rows.Add("Rēķins Nr. 15", 1210m, DBNull.Value);
            return table;
        }

        private static DataTable Companies()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Key");
            table.Columns.Add("Own");
            table.Columns.Add("Partner");
            table.Rows.Add("Uzņēmuma nosaukums", "SIA \"Paraugs\"", "SIA \"Koks\"");
            return table;
        }

        /// <summary>The texts of the laid-out report from top to bottom; a table row is its cells joined by '|'.</summary>
        private static string[] Texts(XtraReport report)
        {
            report.CreateDocument();
            // Controls from every band go into one list ordered by TopF alone, not by band; a
            // table yields one entry per row and any other control yields its Text.
            return report.Bands.Cast<Band>().SelectMany(b => b.Controls.Cast<XRControl>()).OrderBy(c => c.TopF)
                .SelectMany(c => c is XRTable t ? t.Rows.Cast<XRTableRow>().Select(r => string.Join("|", r.Cells.Cast<XRTableCell>().Select(x => x.Text))) : new[] { c.Text })
                .ToArray();
        }
    }
}
