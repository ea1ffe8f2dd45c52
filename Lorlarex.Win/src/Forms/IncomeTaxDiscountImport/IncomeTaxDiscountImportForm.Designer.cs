using Lorlarex.Win.Properties;

namespace Lorlarex.Win.Forms.IncomeTaxDiscountImport
{
    partial class IncomeTaxDiscountImportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlWizardControl = new System.Windows.Forms.Panel();
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.SuspendLayout();
            // 
            // pnlWizardControl
            // 
            this.pnlWizardControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWizardControl.BackColor = System.Drawing.Color.Transparent;
            this.pnlWizardControl.Location = new System.Drawing.Point(12, 12);
            this.pnlWizardControl.Name = "pnlWizardControl";
            this.pnlWizardControl.Size = new System.Drawing.Size(994, 512);
            this.pnlWizardControl.TabIndex = 0;
            // 
            // IncomeTaxDiscountImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Lorlarex.Win.Properties.Resources.pattern;
            this.ClientSize = new System.Drawing.Size(1018, 536);
            this.Controls.Add(this.pnlWizardControl);
            this.MinimumSize = new System.Drawing.Size(550, 300);
            this.Name = "IncomeTaxDiscountImportForm";
            this.Text = "Elektronisko nodokļu algu grāmatiņu izmaiņu imports";
            this.Load += new System.EventHandler(this.IncomeTaxDiscountImportForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlWizardControl;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;

    }
}
