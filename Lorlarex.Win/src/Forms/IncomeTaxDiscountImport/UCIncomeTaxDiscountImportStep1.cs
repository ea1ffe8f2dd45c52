/*
 * First step of a wizard that imports changes to electronic income-tax books. The user names an
 * XML file, either by typing it or by choosing it through the link. submit checks the path and
 * loads the file into the shared Wizard.wizardData DataSet, together with employee, chair and
 * discount-type tables from the service. It then links each "gigv" row to an employee by personal
 * code, or by full name if the code finds no one. init restores the last successful path from
 * settings, and submit saves it again after a good load.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using Lorlarex.Data.DataObjects;
using Lorlarex.Win.CustomControls;
using Lorlarex.Win.Forms.BonusCalculation;
using Lorlarex.Win.Forms.EmployeeWizad;
using Lorlarex.Win.Forms.IncomeTaxDiscount;
using Lorlarex.Win.Properties;

namespace Lorlarex.Win.Forms.IncomeTaxDiscountImport
{
    public class UCIncomeTaxDiscountImportStep1 : UCBaseWizardStep
    {
        private System.ComponentModel.IContainer components;
        public DevExpress.XtraEditors.HyperLinkEdit lnkXmlFilePath;
        public DevExpress.XtraEditors.TextEdit txtXmlFilePath;
        public DevExpress.XtraEditors.LabelControl lblXmlFilePath;

        public string title = @"Elektronisko nodokļu algu grāmatiņu izmaiņu imports";
        /// <summary>
        /// Holds one entry per wizard step, in step order.
        /// </summary>
        public string[] subtitle = { @"1. Faila norāde", @"2. Darbinieku sasaiste", "3. Atvieglojumu sasaiste", @"4. Importa pārskats" };

        public UCIncomeTaxDiscountImportStep1()
        {
            InitializeComponent();
        }

        private void lnkXmlFilePath_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // Passes the path box by reference with a filter that limits the dialog to .xml files.
            Browse.browseFile(ref this.txtXmlFilePath, "XML faili|*.xml");
        }

        private void loadAndParseXml()
        {
            string filename = this.txtXmlFilePath.Text;

            // Each load starts from a new DataSet, so tables left from an earlier attempt do not
            // stay in the shared data.
            Wizard.wizardData = new DataSet();

            try
            {
                if (Wizard.wizardData != null)
                {
                    Wizard.wizardData.Clear();
                }

                using (FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // ReadXml infers its tables from the file. The code below needs a table named
                    // "gigv"; without it, Tables["gigv"] is null, the Columns.Add calls throw, and
                    // submit reports the file as not an import file.
                    Wizard.wizardData.ReadXml(fileStream);
                }

                if (Wizard.wizardData != null)
                {
                    PartnerDataSet.PartnerDataTable employeeList = Wizard.ServiceConnection.LoadEmployeeList();
                    PartnerDataSet.PartnerChairDataTable chairList = Wizard.ServiceConnection.LoadChairList();
                    PartnerDataSet.PartnerChairIncomeTaxDiscountTypeDataTable incomeDiscountTypeList = Wizard.ServiceConnection.LoadIncomeDiscountType();
                    PartnerDataSet.DiscountAlignmentDataTable discountAlignmentTable = new PartnerDataSet.DiscountAlignmentDataTable();
                    PartnerDataSet.DataInsertDataTable dataInsert = new PartnerDataSet.DataInsertDataTable();

                    Wizard.wizardData.Tables.Add(employeeList);
                    Wizard.wizardData.Tables.Add(chairList);
                    Wizard.wizardData.Tables.Add(incomeDiscountTypeList);
                    Wizard.wizardData.Tables.Add(discountAlignmentTable);
                    Wizard.wizardData.Tables.Add(dataInsert);

                    // The parent/child relation adds constraints. Employee PartnerIDs must be
                    // unique, and every chair's PartnerID must exist among the employees, or Add
                    // throws.
                    Wizard.wizardData.Relations.Add(employeeList.Columns["PartnerID"], chairList.Columns["PartnerID"]);
                    // The new PartnerID and ChairID columns start as DBNull in every row. The name
                    // fallback below relies on this to tell that no employee has matched yet.
                    Wizard.wizardData.Tables["gigv"].Columns.Add(employeeList.Columns["PartnerID"].ColumnName, employeeList.Columns["PartnerID"].DataType);
                    Wizard.wizardData.Tables["gigv"].Columns.Add(chairList.Columns["ChairID"].ColumnName, chairList.Columns["ChairID"].DataType);

                    // Computed column of the first name, a space, then PartnerName. The name
                    // fallback compares "vards_uzvards" against it.
                    employeeList.Columns.Add("PartnerFirstLastName", typeof(string), "PhysicalPersonFirstName + ' ' + PartnerName");

                    if (Wizard.wizardData.Tables.Contains("gigv"))
                    {
                        foreach (DataRow item in Wizard.wizardData.Tables["gigv"].Rows)
                        {
                            if (Wizard.wizardData.Tables["gigv"].Columns.Contains("pers_kods") && item["pers_kods"] != null && item["pers_kods"] != DBNull.Value)
                            {
                                // Puts the code in the employee table's hyphenated form, e.g.
                                // "12345612345" becomes "123456-12345". A value shorter than six
                                // characters makes Insert throw, which fails the whole load.
                                if (!item["pers_kods"].ToString().Contains('-'))
                                {
                                    item["pers_kods"] = item["pers_kods"].ToString().Insert(6, "-");
                                }

                                // Doubling single quotes keeps the value a valid filter literal.
                                // When several employees match, the first row wins.
                                DataRow[] rows = employeeList.Select(string.Format("PhysicalPersonIdentityNo = '{0}'", item["pers_kods"].ToString().Replace("'", "''")));

                                if (rows.Length > 0)
                                {
                                    item["PartnerID"] = rows[0]["PartnerID"];
                                    item["ChairID"] = rows[0]["DefaultChairID"];
                                }
                            }

                            // Runs only when the personal-code lookup left PartnerID empty.
                            if (Wizard.wizardData.Tables["gigv"].Columns.Contains("vards_uzvards") && item["PartnerID"] == DBNull.Value)
                            {
                                DataRow[] employeeRows = employeeList.Select(string.Format("PartnerFirstLastName = '{0}'", item["vards_uzvards"].ToString().Replace("'", "''")));

                                if (employeeRows.Length > 0)
                                {
                                    item["PartnerID"] = employeeRows[0]["PartnerID"];
                                    item["ChairID"] = employeeRows[0]["DefaultChairID"];
                                }
                            }
                        }
                    }

                    // Marks the filled-in IDs and reformatted codes as unchanged row data rather
                    // than pending edits.
                    Wizard.wizardData.AcceptChanges();
                }
            }
            catch(Exception ex)
            {
                // Every failure while loading reaches submit, which shows it as a content error on
                // the path box.
                throw ex;
            }
        }

        /// <summary>
        /// Checks run in order: empty path, missing file, then load. Each check sets an error on
        /// the path box and stops at the first failure, so the wizard does not advance.
        /// </summary>
        internal void submit()
        {
            Wizard.dxErrorProvider.ClearErrors();

            if (string.IsNullOrEmpty(this.txtXmlFilePath.Text))
            {
                Wizard.dxErrorProvider.SetError(this.txtXmlFilePath, @"Norādiet faila atrašanās vietu!");
                return;
            }

            try
            {
                // A path that makes the check itself throw is reported the same way as a missing
                // file.
                if (!File.Exists(this.txtXmlFilePath.Text))
                {
                    Wizard.dxErrorProvider.SetError(this.txtXmlFilePath, @"Norādītais fails neeksistē!");
                    return;
                }
            }
            catch (Exception)
            {
                Wizard.dxErrorProvider.SetError(this.txtXmlFilePath, @"Norādītais fails neeksistē!");
                return;
            }

            try
            {
                loadAndParseXml();
            }
            catch (Exception)
            {
                Wizard.dxErrorProvider.SetError(this.txtXmlFilePath, @"Norādītais fails nesatur elektronisko grāmatiņu izmaiņu informāciju!");
                return;
            }

            // The path is saved only after a successful load, so init never restores a path that
            // failed.
            Settings.Default.TaxDiscountXmlFilename = Convert.ToString(this.txtXmlFilePath.EditValue);
            Settings.Default.Save();

            // Moves to the next page only when every check and the load have succeeded.
            Wizard.stpIncomeTaxDiscountImportGoToPage(1);
        }

        internal void init()
        {
            this.txtXmlFilePath.EditValue = Settings.Default.TaxDiscountXmlFilename;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the label, the path box and the "Izvēlēties" link along the bottom of the
        /// control, and wires the link's OpenLink event to the browse handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.lnkXmlFilePath = new DevExpress.XtraEditors.HyperLinkEdit();
            this.txtXmlFilePath = new DevExpress.XtraEditors.TextEdit();
            this.lblXmlFilePath = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.lnkXmlFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXmlFilePath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lnkXmlFilePath
            // 
            this.lnkXmlFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkXmlFilePath.EditValue = "Izvēlēties";
            this.lnkXmlFilePath.Location = new System.Drawing.Point(643, 239);
            this.lnkXmlFilePath.Name = "lnkXmlFilePath";
            this.lnkXmlFilePath.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lnkXmlFilePath.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lnkXmlFilePath.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.lnkXmlFilePath.Properties.Appearance.Options.UseBackColor = true;
            this.lnkXmlFilePath.Properties.Appearance.Options.UseFont = true;
            this.lnkXmlFilePath.Properties.Appearance.Options.UseForeColor = true;
            this.lnkXmlFilePath.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DimGray;
            this.lnkXmlFilePath.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lnkXmlFilePath.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkXmlFilePath.Properties.LookAndFeel.SkinName = "Lorlarex";
            this.lnkXmlFilePath.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lnkXmlFilePath.Size = new System.Drawing.Size(60, 20);
            this.lnkXmlFilePath.TabIndex = 21;
            this.lnkXmlFilePath.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lnkXmlFilePath_OpenLink);
            // 
            // txtXmlFilePath
            // 
            this.txtXmlFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtXmlFilePath.EditValue = "";
            this.txtXmlFilePath.Location = new System.Drawing.Point(133, 239);
            this.txtXmlFilePath.Name = "txtXmlFilePath";
            this.txtXmlFilePath.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.txtXmlFilePath.Properties.Appearance.Options.UseFont = true;
            this.txtXmlFilePath.Properties.LookAndFeel.SkinName = "Lorlarex";
            this.txtXmlFilePath.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.txtXmlFilePath.Size = new System.Drawing.Size(504, 20);
            this.txtXmlFilePath.TabIndex = 20;
            // 
            // lblXmlFilePath
            // 
            this.lblXmlFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblXmlFilePath.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lblXmlFilePath.Location = new System.Drawing.Point(9, 241);
            this.lblXmlFilePath.Name = "lblXmlFilePath";
            this.lblXmlFilePath.Size = new System.Drawing.Size(118, 16);
            this.lblXmlFilePath.TabIndex = 22;
            this.lblXmlFilePath.Text = "Faila atrašanās vieta";
            // 
            // UCIncomeTaxDiscountImportStep1
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lnkXmlFilePath);
            this.Controls.Add(this.txtXmlFilePath);
            this.Controls.Add(this.lblXmlFilePath);
            this.Name = "UCIncomeTaxDiscountImportStep1";
            this.Size = new System.Drawing.Size(770, 345);
            ((System.ComponentModel.ISupportInitialize)(this.lnkXmlFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXmlFilePath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
