/*
 * Final import step that lists the rows of the DataInsert table flagged DataModified, keeping one
 * row per ChairID. Lookup editors turn PartnerID into first name, surname and identity number, and
 * ChairID into a title. The grid can be exported to an xlsx file in the temp folder and opened
 * with excel.exe. init reads Wizard.wizardData, so the DataInsert, Partner and PartnerChair tables
 * must exist when it is called.
 */
using System;
using System.Data;
using System.Linq;
using Lorlarex.Win.Forms.MessageBox;
using DevExpress.XtraPrinting;
using System.Diagnostics;
using System.IO;

namespace Lorlarex.Win.Forms.IncomeTaxDiscountImport
{
    public partial class UCIncomeTaxDiscountImportStep4 : UCBaseWizardStep
    {
        public UCIncomeTaxDiscountImportStep4()
        {
            InitializeComponent();
        }

        internal void submit()
        {
            this.Wizard.stpIncomeTaxDiscountImportGoToPage(4);
        }

        internal void init()
        {
            // Only the first modified row of each ChairID group survives. For example, modified
            // rows with ChairID 5, 5 and 7 give two grid rows.
            var groupByChair = from emp in Wizard.wizardData.Tables["DataInsert"].AsEnumerable()
                               where emp.Field<bool>("DataModified")
                               group emp by emp.Field<int>("ChairID") into chair
                               select chair.First();

            this.gcEmployeeAlignment.DataSource = groupByChair;

            // The three name columns all bind PartnerID and share the Partner table, differing
            // only in which field they display.
            this.luePartnerName.DataSource = Wizard.wizardData.Tables["Partner"];
            this.luePartnerSurname.DataSource = Wizard.wizardData.Tables["Partner"];
            this.luePartnerIdentityNo.DataSource = Wizard.wizardData.Tables["Partner"];

            this.lueChair.DataSource = Wizard.wizardData.Tables["PartnerChair"];
        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                XlsxExportOptions opts = new XlsxExportOptions();
                opts.ExportMode = XlsxExportMode.SingleFile;
                opts.RawDataMode = true;
                opts.ShowGridLines = true;

                // A random name, changed to the xlsx extension and placed in the temp folder,
                // gives each export its own file.
                string fileName = Path.GetRandomFileName();
                fileName = Path.ChangeExtension(fileName, "xlsx");
                fileName = Path.Combine(Path.GetTempPath(), fileName);

                this.gcEmployeeAlignment.ExportToXlsx(fileName, opts);

                ProcessStartInfo psi = new ProcessStartInfo();
                // A failure in either the export or the Excel start is caught below and reported
                // with the exception message.
                psi.FileName = "excel.exe";
                psi.Arguments = "\"" + fileName + "\"";

                Process runexcel = new Process();
                runexcel.StartInfo = psi;
                runexcel.Start();
            }
            catch (Exception ex)
            {
                LorlarexMessageBox.Show("Neizdevās atvērt eksporta failu! \n " +
                                        "Kļūda: " + ex.Message);
            }
        }
    }
}
