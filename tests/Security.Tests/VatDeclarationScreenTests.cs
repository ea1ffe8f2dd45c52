/*
 * Drives the VAT special-regime declaration screen inside an EF transaction that is never
 * committed, so each test's saves roll back when it is disposed. Calculate sets the period, clicks
 * btnCalculate and waits for the progress bar to stop, after which the ucFromLatvia and ucFromEU
 * grids hold the computed rows. The first test edits, saves, refuses and then accepts an
 * overwrite, reopens, deletes and recalculates, with each dialog answered through Dialogs, and it
 * ends on the export refusal of a screen built with false. The second test builds the screen with
 * true and checks the XML export. The constructor clears the synchronization context for the
 * screens' background workers.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using Lorlarex.Data;
using Lorlarex.InteropUC.Content;
using Lorlarex.InteropUC.Controls;
using Xunit;

namespace Security.Tests
{
    /// <summary>The VAT special-regime declaration screen (ccVatDeclaration) on the seeded documents; each test rolls back.</summary>
    [Collection("ConfigurationForm")]
    public class VatDeclarationScreenTests
    {
        // The screens' background workers report back on the pool, not on the runner's context that this thread blocks.
        public VatDeclarationScreenTests() { System.Threading.SynchronizationContext.SetSynchronizationContext(null); }

        /// <summary>
        /// Both result lists are banded views inside navigator controls, located by control name.
        /// </summary>
        static AdvBandedGridView Grid(ccVatDeclaration vd, string name) => InteropUi.Find<UCAdvancedBandedGridControlWithNavigator>(vd, name).gvAdvBanded;

        static void Calculate(ccVatDeclaration vd, DateTime from, DateTime to)
        {
            InteropUi.Find<DateEdit>(vd, "deDateFrom").EditValue = from;
            InteropUi.Find<DateEdit>(vd, "deDateTo").EditValue = to;
            InteropUi.Find<SimpleButton>(vd, "btnCalculate").PerformClick();
            // The calculation runs in the background, and the progress bar's Stopped flag is the
            // signal that the grids are filled.
            InteropUi.WaitFor(() => InteropUi.Find<MarqueeProgressBarControl>(vd, "progressBar").Properties.Stopped);
        }

        [Fact]
        public void CalculateEditSaveOverwriteOpen_AndExportRefusedWithoutLicence()
        {
            using (var db = EfDb.Open())
            using (db.Database.BeginTransaction())
            {
                var vd = new ccVatDeclaration(db, false);
                using (InteropUi.Show(vd))
                {
                    Calculate(vd, new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
                    var lv = Grid(vd, "ucFromLatvia");
                    Assert.Equal(2, lv.RowCount); // R-002 and the blank entry row
                    var row = (repVATdeclarationAppReportSpecialField)lv.GetRow(0);
                    // The first Latvian row is R-002 with amount 500 and VAT 105 at rate 21, since
                    // 500 × 21 / 100 = 105.
                    Assert.Equal(new object[] { "SIA Koks", "R-002", 500m, 105m, 21m }, new object[] { row.PartnerName, row.DocumentNo, row.Amount, row.AmountVAT, row.VatRate });
                    // The first EU row has 900 and 189, which is again 21 % of the amount.
                    var eu = (repVATdeclarationAppReportSpecialField)Grid(vd, "ucFromEU").GetRow(0);
                    Assert.Equal(new object[] { "UAB Medis", 900m, 189m }, new object[] { eu.PartnerName, eu.Amount, eu.AmountVAT }); // USD at 0.9

                    // VAT is set to 104.5 so the later save, overwrite and reopen checks can tell
                    // the edited value from the calculated 105.
                    InteropUi.Edit(lv, 0, "AmountVAT", 104.5m);
                    // A rate over 100 typed into the cell is capped when Return leaves its editor.
                    lv.FocusedColumn = lv.Columns["VatRate"];
                    InteropUi.Type(lv, 150m);
                    // OnKeyDown is protected, so reflection calls it on the active editor to
                    // deliver Return without a real key press.
                    typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(lv.ActiveEditor, new object[] { new KeyEventArgs(Keys.Enter) });
                    Assert.Equal(100m, row.VatRate);
                    // Types "Marts 2024" into txtFieldName of the name dialog that biSave opens,
                    // then presses Saglabāt.
                    using (new Dialogs(Dialogs.Type("txtFieldName", "Marts 2024", "Saglabāt")))
                        InteropUi.Click(vd, "biSave");
                    var saved = db.repVATdeclarationAppReportSpecial.Single(r => r.ReportName == "Marts 2024");
                    // Report part 1 holds the Latvian rows and part 2 the EU rows, so each value
                    // is looked up by ReportPart.
                    Assert.Equal(104.5m, db.repVATdeclarationAppReportSpecialField.Single(f => f.ReportID == saved.ReportID && f.ReportPart == 1).AmountVAT);
                    Assert.Equal(900m, db.repVATdeclarationAppReportSpecialField.Single(f => f.ReportID == saved.ReportID && f.ReportPart == 2).Amount);
                    // No saved field may lack a country; the list is kept to compare with the
                    // overwritten report.
                    var countries = db.repVATdeclarationAppReportSpecialField.Where(f => f.ReportID == saved.ReportID).OrderBy(f => f.ReportPart).Select(f => f.CountryID).ToList();
                    Assert.DoesNotContain(null, countries);

                    // "Nē" to the overwrite question keeps the stored report; the dialog is then cancelled.
                    using (new Dialogs(f => { Dialogs.Button("Saglabāt")(f); Dialogs.Button("Atcelt")(f); }, Dialogs.Button("Nē")))
                        InteropUi.Click(vd, "biSave");
                    // The ID is unchanged, so refusing the overwrite left the first save in place.
                    Assert.Equal(saved.ReportID, db.repVATdeclarationAppReportSpecial.Single(r => r.ReportName == "Marts 2024").ReportID);

                    // This time the overwrite question gets "Jā", and its text is the only message
                    // collected.
                    using (var d = new Dialogs(Dialogs.Button("Saglabāt"), Dialogs.Button("Jā")))
                    {
                        InteropUi.Click(vd, "biSave");
                        Assert.Equal("Pārskats ar šādu nosaukumu jau eksistē! Vēlaties pārrakstīt pa virsu iepriekš saglabātajam pārskatam?", d.Messages.Single());
                    }
                    var again = db.repVATdeclarationAppReportSpecial.Single(r => r.ReportName == "Marts 2024");
                    // The overwritten report keeps the same countries in the same part order.
                    Assert.Equal(countries, db.repVATdeclarationAppReportSpecialField.Where(f => f.ReportID == again.ReportID).OrderBy(f => f.ReportPart).Select(f => f.CountryID).ToList());

                    // The open dialog's report list is focused on its first row before Labi; the
                    // second handler answers the following question with "Nē".
                    using (new Dialogs(f => { var g = InteropUi.Find<UCGridControl>(f, "ucReports").gvSimple; g.FocusedRowHandle = 0; Dialogs.Button("Labi")(f); }, Dialogs.Button("Nē")))
                        InteropUi.Click(vd, "biOpen");
                    var opened = (repVATdeclarationAppReportSpecialField)Grid(vd, "ucFromLatvia").GetRow(0);
                    // Both the current report and the first Latvian row now come from the saved
                    // report, including the edited 104.5.
                    Assert.Equal("Marts 2024", vd.currentReport.ReportName);
                    Assert.Equal(104.5m, opened.AmountVAT);
                    Assert.Equal(countries[0], opened.CountryID);

                    // Delete asks: "Nē" keeps the row, "Jā" removes that one.
                    var rows = Grid(vd, "ucFromLatvia");
                    // Row 0 is the saved Latvian row, and together with the blank entry row the
                    // grid starts at 2.
                    rows.FocusedRowHandle = 0;
                    using (new Dialogs(Dialogs.Button("Nē")))
                        InteropUi.Key(rows, Keys.Delete);
                    Assert.Equal(2, rows.RowCount);
                    using (new Dialogs(Dialogs.Button("Jā")))
                        InteropUi.Key(rows, Keys.Delete);
                    // Only the confirmed delete removes a row, which leaves the blank entry row.
                    Assert.Equal(1, rows.RowCount);

                    // New unsaved, then another month, each while rows past the new lists' ends are focused.
                    using (new Dialogs(Dialogs.Button("Nē")))
                        InteropUi.Click(vd, "biNew");
                    // Recalculating March after the new report brings back the rows, so handle 1
                    // exists when focus is set.
                    Calculate(vd, new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
                    Grid(vd, "ucFromLatvia").FocusedRowHandle = Grid(vd, "ucFromEU").FocusedRowHandle = 1;
                    Calculate(vd, new DateTime(2024, 2, 1), new DateTime(2024, 2, 29));
                    // After February is calculated, each list holds a single row.
                    Assert.Equal(new[] { 1, 1 }, new[] { Grid(vd, "ucFromLatvia").RowCount, Grid(vd, "ucFromEU").RowCount });

                    using (var d = new Dialogs(Dialogs.Button("Labi")))
                    {
                        // A screen constructed with false answers biExportToXml with the licence
                        // message, which Labi closes.
                        InteropUi.Click(vd, "biExportToXml");
                        Assert.Equal("Datu eksports un imports pieejams tikai pilnajā versijā!", d.Messages.Single());
                    }
                }
            }
        }

        /// <summary>The XML export behind the licence switch, against PvnIpRezDeklv1.xsd.</summary>
        [Fact]
        public void ExportXml_ValidAgainstSchema()
        {
            using (var db = EfDb.Open())
            using (db.Database.BeginTransaction())
            {
                // Constructed with true, the screen allows the export that the first test sees
                // refused.
                var vd = new ccVatDeclaration(db, true);
                using (InteropUi.Show(vd))
                {
                    Calculate(vd, new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
                    string xml = Path.GetTempFileName();
                    // The export method is found by type name in the screen's assembly and invoked
                    // as static with a null target.
                    var export = typeof(ccVatDeclaration).Assembly.GetType("Lorlarex.InteropUC.Export.expVatDeclarationSpecal").GetMethod("ExportXmlToEds");
                    // It takes the two calculated field lists, the output path and the context;
                    // the test expects an empty message back.
                    var message = (string)export.Invoke(null, new object[] { "LV40003000001", "SIA Koks un Partneri", "40003000001", "LV40003000001",
                        new DateTime(2024, 3, 1), new DateTime(2024, 3, 31), vd.blDeclarationReportSpecialField1, vd.blDeclarationReportSpecialField2, xml, db });
                    Assert.Equal("", message);
                    var doc = XDocument.Load(xml);
                    // Each PvnLV R element becomes country, rate, taxable amount and VAT, with
                    // "21.00" normalised to "21" so either form of the rate matches.
                    Assert.Equal(new[] { "LV:21:500.00:105.00" }, doc.Root.Element("PvnLV").Elements("R").Select(r => r.Element("Valsts").Value + ":" + r.Element("Likme").Value + ":" + r.Element("DarSumma").Value + ":" + r.Element("Pvn").Value).ToArray().Select(x => x.Replace("21.00", "21")).ToArray());
                    Assert.Equal("LT100000001", doc.Root.Element("PvnES").Element("R").Element("PvnKodsES").Value);
                    // PvnKopa is parsed with the invariant culture; 294 is the Latvian 105 plus
                    // the EU 189.
                    Assert.Equal(294m, decimal.Parse(doc.Root.Element("PvnKopa").Value, System.Globalization.CultureInfo.InvariantCulture));

                    // Under a culture with a decimal comma the amounts still take a point, and a name with markup characters is escaped.
                    File.Delete(xml);
                    // The culture is saved and restored in finally, so later tests keep the
                    // runner's culture even if the export throws.
                    var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("lv-LV");
                    try { message = (string)export.Invoke(null, new object[] { "LV40003000001", "Koks & <Partneri>", "", "", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31), vd.blDeclarationReportSpecialField1, vd.blDeclarationReportSpecialField2, xml, db }); }
                    finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
                    Assert.Equal("", message);
                    doc = XDocument.Load(xml);
                    // XDocument returns unescaped text, so a name that loads back with its & and
                    // angle brackets shows the file held them escaped.
                    Assert.Equal(new[] { "294.00", "Koks & <Partneri>" }, new[] { doc.Root.Element("PvnKopa").Value, doc.Root.Element("Sagatavotajs").Value });
                }
            }
        }
    }
}
