/*
 * Runs the relief import wizard on the UI thread through RunWizard. RunWizard shows the form on a
 * fresh DbSession, puts the file path into step 1 and passes the test a next action that clicks
 * btnOK and pumps messages. A timer records each open message box's text and answers it with the
 * test's DialogResult, so question boxes let the wizard go on or stop as the test chooses. Values
 * are read inside the work callback while the form is still open and are asserted after it closes.
 * Booklet files come from examples/Host/data under the folder that holds Security.sln.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Lorlarex.Data;
using Lorlarex.Win.Forms.IncomeTaxDiscountImport;
using Lorlarex.Win.Forms.MessageBox;
using Xunit;

namespace Security.Tests
{
    /// <summary>The relief import wizard (Host tax-import) on the booklet files of examples/Host/data.</summary>
    // Message boxes are answered through Application.OpenForms, so this runs apart from the configuration form tests.
    [Collection("ConfigurationForm")]
    public class TaxImportTests
    {
        /// <summary>
        /// Resolved once when the class is first used, by walking up from the test binaries.
        /// </summary>
        private static readonly string DataDir = Path.Combine(FindRoot(), "examples", "Host", "data");

        [Fact]
        public void TwoEmployeeBooklet_WritesTheirReliefsAndShowsThem()
        {
            // Removes reliefs left by an earlier run for the two personal codes, so the later
            // select sees only what this run writes.
            TestDb.Sql("delete d from PartnerChairIncomeTaxDiscount d join Partner p on p.PartnerID = d.PartnerID where p.PhysicalPersonIdentityNo in ('110181-12345', '150292-11223')");
            List<string> messages = new List<string>();
            string[] shown = null;
            RunWizard(Path.Combine(DataDir, "booklet_two_employees.xml"), messages, DialogResult.Yes, (form, next) =>
            {
                next(); next(); next();
                GridView view = (GridView)Find<UCIncomeTaxDiscountImportStep4>(form).gcEmployeeAlignment.MainView;
                // Display texts are sorted so the check does not depend on grid order.
                shown = Enumerable.Range(0, view.RowCount).Select(i => view.GetRowCellDisplayText(i, "ChairID")).OrderBy(s => s).ToArray();
            });
            Assert.Empty(messages);
            Assert.Equal(new[] { "Ekonomiste", "Programmētājs" }, shown);
            // Kārlis: minimum and a dependant; Anna: minimum, disability pension, repressed; "Pensionārs" maps to no kind.
            Assert.Equal("Liepiņš Neapliekamais minimums 2024-01-01 -|Liepiņš Apgādājamais 2024-01-01 Līga Liepiņa|Kalniņa Neapliekamais minimums 2024-02-01 -|Kalniņa I., II. gr. invalīds 2024-02-01 -|Kalniņa Represētais 2024-02-01 -",
                string.Join("|", TestDb.Sql("select concat(p.PartnerName, ' ', coalesce(t.Title, d.TypeID), ' ', d.DateFrom, ' ', coalesce(d.DependentName, '-')) from PartnerChairIncomeTaxDiscount d join Partner p on p.PartnerID = d.PartnerID " +
                    "left join PartnerChairIncomeTaxDiscountType t on t.TypeID = d.TypeID where p.PhysicalPersonIdentityNo in ('110181-12345', '150292-11223') order by d.DiscountID")));
        }

        [Fact]
        public void UnknownPersonalCode_IsReportedAndCancelStaysOnStep2()
        {
            List<string> messages = new List<string>();
            bool onStep2 = false;
            string rowError = null;
            // Cancel is the answer to the missing-information box, and the test then expects the
            // wizard to remain on step 2.
            RunWizard(Path.Combine(DataDir, "booklet_unknown_code.xml"), messages, DialogResult.Cancel, (form, next) =>
            {
                next(); next();
                UCIncomeTaxDiscountImportStep2 step2 = Find<UCIncomeTaxDiscountImportStep2>(form);
                onStep2 = step2.Visible;
                rowError = ((GridView)step2.gcEmployeeAlignment.MainView).GetDataRow(0).GetColumnError("PartnerID");
            });
            Assert.Single(messages);
            Assert.StartsWith("Vienam vai vairākiem darbiniekiem nav norādīta atbilstošā informācija!", messages[0]);
            Assert.True(onStep2);
            Assert.Equal("Norādiet atbilstošo darbinieku un amatu!", rowError);
        }

        [Fact]
        public void FileWithoutBooklet_IsRefusedOnStep1()
        {
            string file = Path.Combine(Path.GetTempPath(), "not-a-booklet.xml");
            // Well-formed XML with no booklet content, written to the temp folder and overwritten
            // on each run.
            File.WriteAllText(file, "<rekini><rekins><nr>1</nr></rekins></rekini>");
            string error = null;
            bool onStep1 = false;
            RunWizard(file, new List<string>(), DialogResult.Yes, (form, next) =>
            {
                next();
                UCIncomeTaxDiscountImportStep1 step1 = Find<UCIncomeTaxDiscountImportStep1>(form);
                onStep1 = step1.Visible;
                // The error provider belongs to UCWizardContainer, not to step 1, so it is found
                // there by name and asked for the error on txtXmlFilePath.
                error = ConfigUi.Get<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(form.Controls.Find("UCWizardContainer", true).Single(), "dxErrorProvider").GetError(step1.txtXmlFilePath);
            });
            Assert.True(onStep1);
            Assert.Equal("Norādītais fails nesatur elektronisko grāmatiņu izmaiņu informāciju!", error);
        }

        /// <summary>
        /// Opens the wizard as the host does, enters the file on step 1 and lets work press Next
        /// (the wizard's OK button); message boxes are answered with answer and their texts kept.
        /// </summary>
        private static void RunWizard(string file, List<string> messages, DialogResult answer, Action<Form, Action> work)
        {
            // The session, timer and form are all created inside OnUiThread, so their events
            // arrive on the thread that runs the wizard.
            ConfigUi.OnUiThread(() =>
            {
                DbSession session = new DbSession(TestDb.Server, TestDb.Database, TestDb.User, TestDb.Password);
                using (System.Windows.Forms.Timer answering = new System.Windows.Forms.Timer { Interval = 50 })
                using (IncomeTaxDiscountImportForm form = new IncomeTaxDiscountImportForm("", session))
                {
                    answering.Tick += (s, e) =>
                    {
                        // ToList copies the open boxes first, so boxes closing during the loop do
                        // not change what is enumerated.
                        foreach (LorlarexMessageBox box in Application.OpenForms.OfType<LorlarexMessageBox>().ToList())
                        {
                            messages.Add(ConfigUi.Get<Label>(box, "lblMessageText").Text);
                            // Assigning DialogResult closes a box shown with ShowDialog and makes
                            // that call return answer.
                            box.DialogResult = answer;
                        }
                    };
                    answering.Start();
                    form.Show();
                    ConfigUi.Pump(500);
                    Find<UCIncomeTaxDiscountImportStep1>(form).txtXmlFilePath.Text = file;
                    SimpleButton ok = (SimpleButton)form.Controls.Find("btnOK", true).Single();
                    // next clicks OK and then pumps again, so the step change and any box the
                    // timer answers finish before the test reads the form.
                    work(form, () => { ok.PerformClick(); ConfigUi.Pump(300); });
                }
            });
        }

        private static T Find<T>(Control form) where T : Control
        {
            // Controls.Find matches by Name, so each step control must be named after its type;
            // Single throws when there is no match or more than one.
            return (T)form.Controls.Find(typeof(T).Name, true).Single();
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Stops at the first ancestor that holds Security.sln; if none has it,
            // GetDirectoryName ends at null and Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "Security.sln")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }
}
