namespace Lorlarex.Win.Configuration
{
    partial class UCComission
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpDatabase = new System.Windows.Forms.GroupBox();
            this.cboJob5Member = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboJob4Member = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboJob2Member = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboJob1Member = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboJobChairman = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboJob3Member = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboName5Member = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboName4Member = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboName2Member = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboName1Member = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboNameChairman = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboName3Member = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.grpDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboJob5Member.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboJob4Member.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboJob2Member.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboJob1Member.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboJobChairman.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboJob3Member.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboName5Member.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboName4Member.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboName2Member.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboName1Member.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboNameChairman.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboName3Member.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDatabase
            // 
            this.grpDatabase.BackColor = System.Drawing.Color.Transparent;
            this.grpDatabase.Controls.Add(this.cboJob5Member);
            this.grpDatabase.Controls.Add(this.cboJob4Member);
            this.grpDatabase.Controls.Add(this.cboJob2Member);
            this.grpDatabase.Controls.Add(this.cboJob1Member);
            this.grpDatabase.Controls.Add(this.cboJobChairman);
            this.grpDatabase.Controls.Add(this.cboJob3Member);
            this.grpDatabase.Controls.Add(this.cboName5Member);
            this.grpDatabase.Controls.Add(this.cboName4Member);
            this.grpDatabase.Controls.Add(this.cboName2Member);
            this.grpDatabase.Controls.Add(this.cboName1Member);
            this.grpDatabase.Controls.Add(this.cboNameChairman);
            this.grpDatabase.Controls.Add(this.cboName3Member);
            this.grpDatabase.Controls.Add(this.labelControl6);
            this.grpDatabase.Controls.Add(this.labelControl5);
            this.grpDatabase.Controls.Add(this.labelControl4);
            this.grpDatabase.Controls.Add(this.labelControl2);
            this.grpDatabase.Controls.Add(this.labelControl3);
            this.grpDatabase.Controls.Add(this.labelControl1);
            this.grpDatabase.Controls.Add(this.labelControl8);
            this.grpDatabase.Controls.Add(this.labelControl11);
            this.grpDatabase.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.grpDatabase.Location = new System.Drawing.Point(3, 3);
            this.grpDatabase.Name = "grpDatabase";
            this.grpDatabase.Size = new System.Drawing.Size(824, 213);
            this.grpDatabase.TabIndex = 0;
            this.grpDatabase.TabStop = false;
            this.grpDatabase.Text = "Datu bāzes informācija";
            // 
            // cboJob5Member
            // 
            this.cboJob5Member.Location = new System.Drawing.Point(380, 174);
            this.cboJob5Member.Name = "cboJob5Member";
            this.cboJob5Member.Properties.AutoComplete = false;
            this.cboJob5Member.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboJob5Member.Size = new System.Drawing.Size(189, 20);
            this.cboJob5Member.TabIndex = 19;
            this.cboJob5Member.SelectedIndexChanged += new System.EventHandler(this.cboJob5Member_SelectedIndexChanged);
            // 
            // cboJob4Member
            // 
            this.cboJob4Member.Location = new System.Drawing.Point(380, 148);
            this.cboJob4Member.Name = "cboJob4Member";
            this.cboJob4Member.Properties.AutoComplete = false;
            this.cboJob4Member.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboJob4Member.Size = new System.Drawing.Size(189, 20);
            this.cboJob4Member.TabIndex = 18;
            this.cboJob4Member.SelectedIndexChanged += new System.EventHandler(this.cboJob4Member_SelectedIndexChanged);
            // 
            // cboJob2Member
            // 
            this.cboJob2Member.Location = new System.Drawing.Point(380, 96);
            this.cboJob2Member.Name = "cboJob2Member";
            this.cboJob2Member.Properties.AutoComplete = false;
            this.cboJob2Member.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboJob2Member.Size = new System.Drawing.Size(189, 20);
            this.cboJob2Member.TabIndex = 16;
            this.cboJob2Member.SelectedIndexChanged += new System.EventHandler(this.cboJob2Member_SelectedIndexChanged);
            // 
            // cboJob1Member
            // 
            this.cboJob1Member.Location = new System.Drawing.Point(380, 70);
            this.cboJob1Member.Name = "cboJob1Member";
            this.cboJob1Member.Properties.AutoComplete = false;
            this.cboJob1Member.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboJob1Member.Size = new System.Drawing.Size(189, 20);
            this.cboJob1Member.TabIndex = 15;
            this.cboJob1Member.SelectedIndexChanged += new System.EventHandler(this.cboJob1Member_SelectedIndexChanged);
            // 
            // cboJobChairman
            // 
            this.cboJobChairman.Location = new System.Drawing.Point(380, 44);
            this.cboJobChairman.Name = "cboJobChairman";
            this.cboJobChairman.Properties.AutoComplete = false;
            this.cboJobChairman.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboJobChairman.Size = new System.Drawing.Size(189, 20);
            this.cboJobChairman.TabIndex = 14;
            this.cboJobChairman.SelectedIndexChanged += new System.EventHandler(this.cboJobChairman_SelectedIndexChanged);
            // 
            // cboJob3Member
            // 
            this.cboJob3Member.Location = new System.Drawing.Point(380, 122);
            this.cboJob3Member.Name = "cboJob3Member";
            this.cboJob3Member.Properties.AutoComplete = false;
            this.cboJob3Member.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboJob3Member.Size = new System.Drawing.Size(189, 20);
            this.cboJob3Member.TabIndex = 17;
            this.cboJob3Member.SelectedIndexChanged += new System.EventHandler(this.cboJob3Member_SelectedIndexChanged);
            // 
            // cboName5Member
            // 
            this.cboName5Member.Location = new System.Drawing.Point(185, 174);
            this.cboName5Member.Name = "cboName5Member";
            this.cboName5Member.Properties.AutoComplete = false;
            this.cboName5Member.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboName5Member.Size = new System.Drawing.Size(189, 20);
            this.cboName5Member.TabIndex = 12;
            this.cboName5Member.SelectedIndexChanged += new System.EventHandler(this.cboName5Member_SelectedIndexChanged);
            // 
            // cboName4Member
            // 
            this.cboName4Member.Location = new System.Drawing.Point(185, 148);
            this.cboName4Member.Name = "cboName4Member";
            this.cboName4Member.Properties.AutoComplete = false;
            this.cboName4Member.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboName4Member.Size = new System.Drawing.Size(189, 20);
            this.cboName4Member.TabIndex = 11;
            this.cboName4Member.SelectedIndexChanged += new System.EventHandler(this.cboName4Member_SelectedIndexChanged);
            // 
            // cboName2Member
            // 
            this.cboName2Member.Location = new System.Drawing.Point(185, 96);
            this.cboName2Member.Name = "cboName2Member";
            this.cboName2Member.Properties.AutoComplete = false;
            this.cboName2Member.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboName2Member.Size = new System.Drawing.Size(189, 20);
            this.cboName2Member.TabIndex = 9;
            this.cboName2Member.SelectedIndexChanged += new System.EventHandler(this.cboName2Member_SelectedIndexChanged);
            // 
            // cboName1Member
            // 
            this.cboName1Member.Location = new System.Drawing.Point(185, 70);
            this.cboName1Member.Name = "cboName1Member";
            this.cboName1Member.Properties.AutoComplete = false;
            this.cboName1Member.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboName1Member.Size = new System.Drawing.Size(189, 20);
            this.cboName1Member.TabIndex = 8;
            this.cboName1Member.SelectedIndexChanged += new System.EventHandler(this.cboName1Member_SelectedIndexChanged);
            // 
            // cboNameChairman
            // 
            this.cboNameChairman.Location = new System.Drawing.Point(185, 44);
            this.cboNameChairman.Name = "cboNameChairman";
            this.cboNameChairman.Properties.AutoComplete = false;
            this.cboNameChairman.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboNameChairman.Size = new System.Drawing.Size(189, 20);
            this.cboNameChairman.TabIndex = 7;
            this.cboNameChairman.SelectedIndexChanged += new System.EventHandler(this.cboNameChairman_SelectedIndexChanged);
            // 
            // cboName3Member
            // 
            this.cboName3Member.Location = new System.Drawing.Point(185, 122);
            this.cboName3Member.Name = "cboName3Member";
            this.cboName3Member.Properties.AutoComplete = false;
            this.cboName3Member.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboName3Member.Size = new System.Drawing.Size(189, 20);
            this.cboName3Member.TabIndex = 10;
            this.cboName3Member.SelectedIndexChanged += new System.EventHandler(this.cboName3Member_SelectedIndexChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl6.Location = new System.Drawing.Point(247, 19);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(82, 16);
            this.labelControl6.TabIndex = 6;
            this.labelControl6.Text = "Vārds Uzvārds";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl5.Location = new System.Drawing.Point(453, 19);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(36, 16);
            this.labelControl5.TabIndex = 13;
            this.labelControl5.Text = "Amats";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl4.Location = new System.Drawing.Point(63, 175);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(113, 16);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "5. komisijas loceklis";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl2.Location = new System.Drawing.Point(63, 149);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(113, 16);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "4. komisijas loceklis";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl3.Location = new System.Drawing.Point(63, 123);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(113, 16);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "3. komisijas loceklis";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl1.Location = new System.Drawing.Point(63, 97);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(113, 16);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "2. komisijas loceklis";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl8.Location = new System.Drawing.Point(63, 71);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(113, 16);
            this.labelControl8.TabIndex = 1;
            this.labelControl8.Text = "1. komisijas loceklis";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl11.Location = new System.Drawing.Point(39, 45);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(140, 16);
            this.labelControl11.TabIndex = 0;
            this.labelControl11.Text = "Komisijas priekšsēdētājs";
            // 
            // UCComission
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Lorlarex.Win.Properties.Resources.pattern;
            this.Controls.Add(this.grpDatabase);
            this.Name = "UCComission";
            this.Size = new System.Drawing.Size(830, 225);
            this.Load += new System.EventHandler(this.UCComission_Load);
            this.grpDatabase.ResumeLayout(false);
            this.grpDatabase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboJob5Member.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboJob4Member.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboJob2Member.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboJob1Member.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboJobChairman.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboJob3Member.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboName5Member.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboName4Member.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboName2Member.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboName1Member.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboNameChairman.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboName3Member.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpDatabase;
        private DevExpress.XtraEditors.ComboBoxEdit cboName5Member;
        private DevExpress.XtraEditors.ComboBoxEdit cboName4Member;
        private DevExpress.XtraEditors.ComboBoxEdit cboName2Member;
        private DevExpress.XtraEditors.ComboBoxEdit cboName1Member;
        private DevExpress.XtraEditors.ComboBoxEdit cboNameChairman;
        private DevExpress.XtraEditors.ComboBoxEdit cboName3Member;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.ComboBoxEdit cboJob5Member;
        private DevExpress.XtraEditors.ComboBoxEdit cboJob4Member;
        private DevExpress.XtraEditors.ComboBoxEdit cboJob2Member;
        private DevExpress.XtraEditors.ComboBoxEdit cboJob1Member;
        private DevExpress.XtraEditors.ComboBoxEdit cboJobChairman;
        private DevExpress.XtraEditors.ComboBoxEdit cboJob3Member;
    }
}
