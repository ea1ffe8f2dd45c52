using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;

namespace Lorlarex.Win.Forms.MessageBox
{
    partial class LorlarexMessageBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LorlarexMessageBox));
            this.lblMessageText = new System.Windows.Forms.Label();
            this.btnLeft = new DevExpress.XtraEditors.SimpleButton();
            this.btnRight = new DevExpress.XtraEditors.SimpleButton();
            this.picIcon = new DevExpress.XtraEditors.PictureEdit();
            this.iconList = new System.Windows.Forms.ImageList();
            this.pnlButtonContainer = new System.Windows.Forms.Panel();
            this.btnThird = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon.Properties)).BeginInit();
            this.pnlButtonContainer.SuspendLayout();
            this.SuspendLayout();
            // lblMessageText
            this.lblMessageText.AutoSize = true;
            this.lblMessageText.BackColor = System.Drawing.Color.Transparent;
            this.lblMessageText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessageText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lblMessageText.Location = new System.Drawing.Point(15, 10);
            this.lblMessageText.MaximumSize = new System.Drawing.Size(400, 0);
            this.lblMessageText.MinimumSize = new System.Drawing.Size(0, 45);
            this.lblMessageText.Name = "lblMessageText";
            this.lblMessageText.Padding = new System.Windows.Forms.Padding(45, 5, 5, 5);
            this.lblMessageText.Size = new System.Drawing.Size(159, 45);
            this.lblMessageText.TabIndex = 0;
            this.lblMessageText.Text = "Lorlarex paziņojums";
            this.lblMessageText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // btnLeft
            this.btnLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLeft.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.btnLeft.Appearance.Options.UseFont = true;
            this.btnLeft.Location = new System.Drawing.Point(-18, 16);
            this.btnLeft.LookAndFeel.SkinName = "Lorlarex";
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(87, 26);
            this.btnLeft.TabIndex = 64;
            this.btnLeft.Text = "Kreisā poga";
            this.btnLeft.Visible = false;
            // btnRight
            this.btnRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRight.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.btnRight.Appearance.Options.UseFont = true;
            this.btnRight.Location = new System.Drawing.Point(75, 16);
            this.btnRight.LookAndFeel.SkinName = "Lorlarex";
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(87, 26);
            this.btnRight.TabIndex = 65;
            this.btnRight.Text = "Labā poga";
            this.btnRight.Visible = false;
            // picIcon
            this.picIcon.Location = new System.Drawing.Point(15, 10);
            this.picIcon.Margin = new System.Windows.Forms.Padding(0, 0, 0, 45);
            this.picIcon.Name = "picIcon";
            this.picIcon.Properties.AllowFocused = false;
            this.picIcon.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picIcon.Properties.Appearance.Options.UseBackColor = true;
            this.picIcon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picIcon.Properties.NullText = " ";
            this.picIcon.Properties.ShowMenu = false;
            this.picIcon.Properties.Tag = "";
            this.picIcon.ShowToolTips = false;
            this.picIcon.Size = new System.Drawing.Size(38, 51);
            this.picIcon.TabIndex = 1010;
            this.picIcon.Tag = "";
            // iconList
            this.iconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconList.ImageStream")));
            this.iconList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconList.Images.SetKeyName(0, "Error");
            this.iconList.Images.SetKeyName(1, "Question");
            this.iconList.Images.SetKeyName(2, "Information");
            this.iconList.Images.SetKeyName(3, "Warning");
            // pnlButtonContainer
            this.pnlButtonContainer.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonContainer.Controls.Add(this.btnThird);
            this.pnlButtonContainer.Controls.Add(this.btnRight);
            this.pnlButtonContainer.Controls.Add(this.btnLeft);
            this.pnlButtonContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonContainer.Location = new System.Drawing.Point(15, -40);
            this.pnlButtonContainer.Name = "pnlButtonContainer";
            this.pnlButtonContainer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonContainer.Size = new System.Drawing.Size(165, 45);
            this.pnlButtonContainer.TabIndex = 10;
            // btnThird
            this.btnThird.Location = new System.Drawing.Point(320, 16);
            this.btnThird.LookAndFeel.SkinName = "Lorlarex";
            this.btnThird.Name = "btnThird";
            this.btnThird.Size = new System.Drawing.Size(87, 26);
            this.btnThird.TabIndex = 66;
            this.btnThird.Text = "Atcelt";
            this.btnThird.Visible = false;
            // LorlarexMessageBox
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(195, 10);
            this.ControlBox = false;
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblMessageText);
            this.Controls.Add(this.pnlButtonContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LorlarexMessageBox";
            this.Padding = new System.Windows.Forms.Padding(15, 10, 15, 5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contoso Lorlarex";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.picIcon.Properties)).EndInit();
            this.pnlButtonContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label lblMessageText;
        public SimpleButton btnLeft;
        public SimpleButton btnRight;
        public PictureEdit picIcon;
        private ImageList iconList;
        private Panel pnlButtonContainer;
        private SimpleButton btnThird;
    }
}
