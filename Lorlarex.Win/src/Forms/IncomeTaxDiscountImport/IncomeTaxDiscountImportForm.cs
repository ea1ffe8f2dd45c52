/*
 * Hosts the income tax discount import wizard in a form: the constructor sets the optional icon
 * and keeps the database session, and the Load handler builds the wizard container, hands it that
 * session, docks it into the panel and starts it. The form closes itself when the wizard raises
 * WizardClosing.
 */
using System;
using System.Windows.Forms;
using Lorlarex.Data;
using System.IO;
using System.Drawing;
using Lorlarex.Win.Properties;
using DevExpress.LookAndFeel;
using UV;

namespace Lorlarex.Win.Forms.IncomeTaxDiscountImport
{
    public partial class IncomeTaxDiscountImportForm : Form
    {
        private DbSession serviceConnection;

        public IncomeTaxDiscountImportForm(string iconPath, DbSession connection)
        {
            InitializeComponent();
            SetIcon(iconPath);
            serviceConnection = connection;
        }

        private void SetIcon(string iconPath)
        {
            // The icon is replaced only for a non-empty path to an existing file; otherwise the
            // form keeps its default icon.
            if (!string.IsNullOrEmpty(iconPath) && File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }
        }

        private void IncomeTaxDiscountImportForm_Load(object sender, EventArgs e)
        {
            this.defaultLookAndFeel.LookAndFeel.SkinName = "Lorlarex";

            UCWizardContainer wizardContainer = new UCWizardContainer(UCWizardContainer.wizardType.IncomeTaxDiscountImport);
            wizardContainer.ServiceConnection = this.serviceConnection;
            this.pnlWizardControl.Controls.Add(wizardContainer);
            wizardContainer.Dock = DockStyle.Fill;
            // The handler is attached before Run, so a closing signal raised by the wizard closes
            // this host form.
            wizardContainer.WizardClosing += wizardContainer_WizardClosing;
            wizardContainer.Run();
        }

        private void wizardContainer_WizardClosing(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
