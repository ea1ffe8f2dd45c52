namespace Lorlarex.Win.Configuration
{
    partial class ConfigurationForm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
            this.pnlHead = new System.Windows.Forms.Panel();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.cboUserFormSkin = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtDatabase = new DevExpress.XtraEditors.TextEdit();
            this.txtServer = new DevExpress.XtraEditors.TextEdit();
            this.dteBlockDate = new DevExpress.XtraEditors.DateEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtDataName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnSaveUserAsDefault = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.navGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.navCompany = new DevExpress.XtraNavBar.NavBarItem();
            this.navWarehouse = new DevExpress.XtraNavBar.NavBarItem();
            this.navFinance = new DevExpress.XtraNavBar.NavBarItem();
            this.navSalary = new DevExpress.XtraNavBar.NavBarItem();
            this.navComission = new DevExpress.XtraNavBar.NavBarItem();
            this.navConnection = new DevExpress.XtraNavBar.NavBarItem();
            this.navOther = new DevExpress.XtraNavBar.NavBarItem();
            this.pnlNavigation = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlHorLine1 = new System.Windows.Forms.Panel();
            this.pnlHorLine2 = new System.Windows.Forms.Panel();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.pnlHead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserFormSkin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteBlockDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteBlockDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataName.Properties)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
            this.pnlNavigation.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHead
            // 
            this.pnlHead.BackgroundImage = global::Lorlarex.Win.Properties.Resources.pattern;
            this.pnlHead.Controls.Add(this.labelControl6);
            this.pnlHead.Controls.Add(this.cboUserFormSkin);
            this.pnlHead.Controls.Add(this.txtDatabase);
            this.pnlHead.Controls.Add(this.txtServer);
            this.pnlHead.Controls.Add(this.dteBlockDate);
            this.pnlHead.Controls.Add(this.labelControl4);
            this.pnlHead.Controls.Add(this.txtDataName);
            this.pnlHead.Controls.Add(this.labelControl5);
            this.pnlHead.Controls.Add(this.labelControl3);
            this.pnlHead.Controls.Add(this.labelControl2);
            this.pnlHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHead.Location = new System.Drawing.Point(0, 0);
            this.pnlHead.Name = "pnlHead";
            this.pnlHead.Size = new System.Drawing.Size(1005, 61);
            this.pnlHead.TabIndex = 2;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(866, 15);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(19, 13);
            this.labelControl6.TabIndex = 13;
            this.labelControl6.Text = "Stils";
            // 
            // cboUserFormSkin
            // 
            this.cboUserFormSkin.Location = new System.Drawing.Point(891, 12);
            this.cboUserFormSkin.Name = "cboUserFormSkin";
            this.cboUserFormSkin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboUserFormSkin.Properties.DropDownRows = 30;
            this.cboUserFormSkin.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboUserFormSkin.Size = new System.Drawing.Size(100, 20);
            this.cboUserFormSkin.TabIndex = 12;
            this.cboUserFormSkin.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            // 
            // txtDatabase
            // 
            this.txtDatabase.EditValue = "{Nosaukums}";
            this.txtDatabase.Location = new System.Drawing.Point(124, 35);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Properties.ReadOnly = true;
            this.txtDatabase.Size = new System.Drawing.Size(175, 20);
            this.txtDatabase.TabIndex = 11;
            // 
            // txtServer
            // 
            this.txtServer.EditValue = "{Nosaukums}";
            this.txtServer.Location = new System.Drawing.Point(124, 9);
            this.txtServer.Name = "txtServer";
            this.txtServer.Properties.ReadOnly = true;
            this.txtServer.Size = new System.Drawing.Size(175, 20);
            this.txtServer.TabIndex = 10;
            // 
            // dteBlockDate
            // 
            this.dteBlockDate.EditValue = null;
            this.dteBlockDate.Location = new System.Drawing.Point(466, 35);
            this.dteBlockDate.Name = "dteBlockDate";
            this.dteBlockDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteBlockDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dteBlockDate.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.dteBlockDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteBlockDate.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            this.dteBlockDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dteBlockDate.Properties.LookAndFeel.SkinName = "UVSkin";
            this.dteBlockDate.Properties.Mask.EditMask = "dd.MM.yyyy";
            this.dteBlockDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dteBlockDate.Size = new System.Drawing.Size(78, 20);
            toolTipItem1.Text = "Datums pirms kura nebūs iespējams mainīt grāmatvedības datus";
            superToolTip1.Items.Add(toolTipItem1);
            this.dteBlockDate.SuperTip = superToolTip1;
            this.dteBlockDate.TabIndex = 9;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(333, 38);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(117, 13);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "Datu bloķēšanas datums";
            // 
            // txtDataName
            // 
            this.txtDataName.EditValue = "{Nosaukums}";
            this.txtDataName.Location = new System.Drawing.Point(466, 9);
            this.txtDataName.Name = "txtDataName";
            this.txtDataName.Size = new System.Drawing.Size(186, 20);
            this.txtDataName.TabIndex = 8;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(371, 12);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(79, 13);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "Datu nosaukums";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(49, 38);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(49, 13);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = "Datu bāze";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(59, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(39, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Serveris";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackgroundImage = global::Lorlarex.Win.Properties.Resources.pattern;
            this.pnlBottom.Controls.Add(this.btnSaveUserAsDefault);
            this.pnlBottom.Controls.Add(this.labelControl1);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 510);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1005, 43);
            this.pnlBottom.TabIndex = 3;
            // 
            // btnSaveUserAsDefault
            // 
            this.btnSaveUserAsDefault.Image = global::Lorlarex.Win.Properties.Resources._2;
            this.btnSaveUserAsDefault.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnSaveUserAsDefault.Location = new System.Drawing.Point(971, 11);
            this.btnSaveUserAsDefault.Name = "btnSaveUserAsDefault";
            this.btnSaveUserAsDefault.Size = new System.Drawing.Size(20, 20);
            this.btnSaveUserAsDefault.TabIndex = 13;
            this.btnSaveUserAsDefault.Click += new System.EventHandler(this.btnSaveUserAsDefault_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(854, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(111, 26);
            this.labelControl1.TabIndex = 12;
            this.labelControl1.Text = "Lietotāja konfigurāciju saglabāt kā noklusēto";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(523, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Atcelt";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(442, 11);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Labi";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // dxErrorProvider1
            // 
            this.dxErrorProvider1.ContainerControl = this;
            // 
            // navBarControl
            // 
            this.navBarControl.ActiveGroup = this.navGroup;
            this.navBarControl.AllowDrop = false;
            this.navBarControl.AllowSelectedLink = true;
            this.navBarControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.navBarControl.Appearance.Background.BackColor = System.Drawing.Color.Transparent;
            this.navBarControl.Appearance.Background.BackColor2 = System.Drawing.Color.Transparent;
            this.navBarControl.Appearance.Background.BorderColor = System.Drawing.Color.DarkGreen;
            this.navBarControl.Appearance.Background.Options.UseBackColor = true;
            this.navBarControl.Appearance.Background.Options.UseBorderColor = true;
            this.navBarControl.Appearance.GroupBackground.BackColor = System.Drawing.Color.Transparent;
            this.navBarControl.Appearance.GroupBackground.BackColor2 = System.Drawing.Color.Transparent;
            this.navBarControl.Appearance.GroupBackground.BorderColor = System.Drawing.Color.Transparent;
            this.navBarControl.Appearance.GroupBackground.Options.UseBackColor = true;
            this.navBarControl.Appearance.GroupBackground.Options.UseBorderColor = true;
            this.navBarControl.Appearance.GroupHeader.BackColor = System.Drawing.Color.Transparent;
            this.navBarControl.Appearance.GroupHeader.BorderColor = System.Drawing.Color.DarkGreen;
            this.navBarControl.Appearance.GroupHeader.Options.UseBackColor = true;
            this.navBarControl.Appearance.GroupHeader.Options.UseBorderColor = true;
            this.navBarControl.Appearance.GroupHeaderActive.BackColor = System.Drawing.Color.Transparent;
            this.navBarControl.Appearance.GroupHeaderActive.BorderColor = System.Drawing.Color.DarkGreen;
            this.navBarControl.Appearance.GroupHeaderActive.Options.UseBackColor = true;
            this.navBarControl.Appearance.GroupHeaderActive.Options.UseBorderColor = true;
            this.navBarControl.Appearance.GroupHeaderHotTracked.BackColor = System.Drawing.Color.Transparent;
            this.navBarControl.Appearance.GroupHeaderHotTracked.BorderColor = System.Drawing.Color.DarkGreen;
            this.navBarControl.Appearance.GroupHeaderHotTracked.Options.UseBackColor = true;
            this.navBarControl.Appearance.GroupHeaderHotTracked.Options.UseBorderColor = true;
            this.navBarControl.Appearance.GroupHeaderPressed.BackColor = System.Drawing.Color.Transparent;
            this.navBarControl.Appearance.GroupHeaderPressed.BorderColor = System.Drawing.Color.DarkGreen;
            this.navBarControl.Appearance.GroupHeaderPressed.Options.UseBackColor = true;
            this.navBarControl.Appearance.GroupHeaderPressed.Options.UseBorderColor = true;
            this.navBarControl.Appearance.Item.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.navBarControl.Appearance.Item.Options.UseFont = true;
            this.navBarControl.Appearance.Item.Options.UseTextOptions = true;
            this.navBarControl.Appearance.Item.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.navBarControl.Appearance.ItemActive.BackColor = System.Drawing.Color.Gainsboro;
            this.navBarControl.Appearance.ItemActive.BackColor2 = System.Drawing.Color.Transparent;
            this.navBarControl.Appearance.ItemActive.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.navBarControl.Appearance.ItemActive.Options.UseBackColor = true;
            this.navBarControl.Appearance.ItemActive.Options.UseFont = true;
            this.navBarControl.Appearance.ItemHotTracked.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.navBarControl.Appearance.ItemHotTracked.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(5)))), ((int)(((byte)(0)))));
            this.navBarControl.Appearance.ItemHotTracked.Options.UseFont = true;
            this.navBarControl.Appearance.ItemHotTracked.Options.UseForeColor = true;
            this.navBarControl.Appearance.ItemPressed.BackColor = System.Drawing.Color.LightGray;
            this.navBarControl.Appearance.ItemPressed.BackColor2 = System.Drawing.Color.Transparent;
            this.navBarControl.Appearance.ItemPressed.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.navBarControl.Appearance.ItemPressed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(5)))), ((int)(((byte)(0)))));
            this.navBarControl.Appearance.ItemPressed.Options.UseBackColor = true;
            this.navBarControl.Appearance.ItemPressed.Options.UseFont = true;
            this.navBarControl.Appearance.ItemPressed.Options.UseForeColor = true;
            this.navBarControl.Appearance.NavigationPaneHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.navBarControl.Appearance.NavigationPaneHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(249)))), ((int)(((byte)(234)))));
            this.navBarControl.Appearance.NavigationPaneHeader.BorderColor = System.Drawing.Color.DarkGreen;
            this.navBarControl.Appearance.NavigationPaneHeader.Options.UseBackColor = true;
            this.navBarControl.Appearance.NavigationPaneHeader.Options.UseBorderColor = true;
            this.navBarControl.BackColor = System.Drawing.Color.Transparent;
            this.navBarControl.ContentButtonHint = null;
            this.navBarControl.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.navBarControl.GroupBackgroundImage = global::Lorlarex.Win.Properties.Resources.pattern;
            this.navBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navGroup});
            this.navBarControl.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navCompany,
            this.navWarehouse,
            this.navFinance,
            this.navSalary,
            this.navComission,
            this.navOther,
            this.navConnection});
            this.navBarControl.LinkInterval = 0;
            this.navBarControl.Location = new System.Drawing.Point(3, 2);
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.OptionsNavPane.ExpandedWidth = 147;
            this.navBarControl.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.navBarControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.navBarControl.Size = new System.Drawing.Size(147, 348);
            this.navBarControl.TabIndex = 30;
            this.navBarControl.Text = "navBarControl1";
            this.navBarControl.SelectedLinkChanged += new DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventHandler(this.navBarControl_SelectedLinkChanged);
            // 
            // navGroup
            // 
            this.navGroup.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.navGroup.Appearance.Options.UseFont = true;
            this.navGroup.BackgroundImage = global::Lorlarex.Win.Properties.Resources.pattern;
            this.navGroup.Caption = "  Izvēlne";
            this.navGroup.Expanded = true;
            this.navGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsList;
            this.navGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navCompany),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navWarehouse),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navFinance),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navSalary),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navConnection),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navComission),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navOther)});
            this.navGroup.Name = "navGroup";
            this.navGroup.SelectedLinkIndex = 4;
            // 
            // navCompany
            // 
            this.navCompany.Appearance.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.navCompany.Appearance.Options.UseBackColor = true;
            this.navCompany.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.navCompany.AppearanceDisabled.Options.UseForeColor = true;
            this.navCompany.AppearancePressed.BackColor = System.Drawing.Color.CadetBlue;
            this.navCompany.AppearancePressed.Options.UseBackColor = true;
            this.navCompany.Caption = "Uzņēmums";
            this.navCompany.Name = "navCompany";
            this.navCompany.SmallImage = global::Lorlarex.Win.Properties.Resources.Lorlarex;
            toolTipItem2.Text = "Cilnē „Uzņēmums” norādiet informāciju par uzņēmumu. Tā parādās, drukājot atskaites, pārskatus un veidlapas un ir kopīga visai sistēmai.";
            superToolTip2.Items.Add(toolTipItem2);
            this.navCompany.SuperTip = superToolTip2;
            // 
            // navWarehouse
            // 
            this.navWarehouse.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.navWarehouse.AppearanceDisabled.Options.UseForeColor = true;
            this.navWarehouse.Caption = "Noliktava";
            this.navWarehouse.Name = "navWarehouse";
            this.navWarehouse.SmallImage = global::Lorlarex.Win.Properties.Resources.Newstorage;
            toolTipItem3.Text = "Cilnē „Noliktava” tiek fiksēta ar noliktavas dokumentu apstrādi saistītā informācija. ";
            superToolTip3.Items.Add(toolTipItem3);
            this.navWarehouse.SuperTip = superToolTip3;
            // 
            // navFinance
            // 
            this.navFinance.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.navFinance.AppearanceDisabled.Options.UseForeColor = true;
            this.navFinance.Caption = "Finanses";
            this.navFinance.Name = "navFinance";
            this.navFinance.SmallImage = global::Lorlarex.Win.Properties.Resources.Dokparskats_big;
            toolTipItem4.Text = "Cilnē „Finanses” ir apkopota informācija par dažādām finanšu darbībām.";
            superToolTip4.Items.Add(toolTipItem4);
            this.navFinance.SuperTip = superToolTip4;
            // 
            // navSalary
            // 
            this.navSalary.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.navSalary.AppearanceDisabled.Options.UseForeColor = true;
            this.navSalary.Caption = "Algas";
            this.navSalary.Name = "navSalary";
            this.navSalary.SmallImage = global::Lorlarex.Win.Properties.Resources.JaunsDarbinieks;
            toolTipItem5.Text = "Cilnē „Algas” tiek apkopota informācija algu uzskaitei un to sākotnējās vērtības. ";
            superToolTip5.Items.Add(toolTipItem5);
            this.navSalary.SuperTip = superToolTip5;
            // 
            // navComission
            // 
            this.navComission.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.navComission.AppearanceDisabled.Options.UseForeColor = true;
            this.navComission.Caption = "Komisija";
            this.navComission.Name = "navComission";
            this.navComission.SmallImage = global::Lorlarex.Win.Properties.Resources.Partneri_big;
            toolTipItem6.Text = "Cilnē „Komisijas” norādītais inventarizāciju komisijas saraksts ar amatiem, vārdiem un uzvārdiem tiek izmantots dažādu rīkojuma, aktu veidnēs, piemēram, pamatlīdzekļu norakstīšanas akta aizpildīšanā";
            superToolTip6.Items.Add(toolTipItem6);
            this.navComission.SuperTip = superToolTip6;
            // 
            // navConnection
            // 
            this.navConnection.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.navConnection.AppearanceDisabled.Options.UseForeColor = true;
            this.navConnection.Caption = "Savienojumi";
            this.navConnection.Name = "navConnection";
            this.navConnection.SmallImage = global::Lorlarex.Win.Properties.Resources.Connections3;
            toolTipItem7.Text = "„Savienojumii” ir cilne, kurā tiek ievadīta arējo servisu savienojumi informācija";
            superToolTip7.Items.Add(toolTipItem7);
            this.navConnection.SuperTip = superToolTip7;
            // 
            // navOther
            // 
            this.navOther.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.navOther.AppearanceDisabled.Options.UseForeColor = true;
            this.navOther.Caption = "Un citi";
            this.navOther.Name = "navOther";
            this.navOther.SmallImage = global::Lorlarex.Win.Properties.Resources.Iestatijumi_big;
            toolTipItem8.Text = "„Un citi” ir cilne, kurā tiek ievadīta standarta informācija, kas tiek iekļauta dažādās atskaitēs un sistēmas daļās";
            superToolTip8.Items.Add(toolTipItem8);
            this.navOther.SuperTip = superToolTip8;
            // 
            // pnlNavigation
            // 
            this.pnlNavigation.BackgroundImage = global::Lorlarex.Win.Properties.Resources.pattern;
            this.pnlNavigation.Controls.Add(this.navBarControl);
            this.pnlNavigation.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlNavigation.Location = new System.Drawing.Point(0, 62);
            this.pnlNavigation.Name = "pnlNavigation";
            this.pnlNavigation.Size = new System.Drawing.Size(154, 447);
            this.pnlNavigation.TabIndex = 33;
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.BackgroundImage = global::Lorlarex.Win.Properties.Resources.pattern;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(154, 62);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(851, 447);
            this.pnlMain.TabIndex = 34;
            // 
            // pnlHorLine1
            // 
            this.pnlHorLine1.BackgroundImage = global::Lorlarex.Win.Properties.Resources.hor_line;
            this.pnlHorLine1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlHorLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHorLine1.Location = new System.Drawing.Point(0, 61);
            this.pnlHorLine1.Name = "pnlHorLine1";
            this.pnlHorLine1.Size = new System.Drawing.Size(1005, 1);
            this.pnlHorLine1.TabIndex = 36;
            // 
            // pnlHorLine2
            // 
            this.pnlHorLine2.BackgroundImage = global::Lorlarex.Win.Properties.Resources.hor_line;
            this.pnlHorLine2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlHorLine2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlHorLine2.Location = new System.Drawing.Point(0, 509);
            this.pnlHorLine2.Name = "pnlHorLine2";
            this.pnlHorLine2.Size = new System.Drawing.Size(1005, 1);
            this.pnlHorLine2.TabIndex = 37;
            // 
            // ConfigurationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Lorlarex.Win.Properties.Resources.pattern;
            this.ClientSize = new System.Drawing.Size(1005, 553);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlNavigation);
            this.Controls.Add(this.pnlHorLine1);
            this.Controls.Add(this.pnlHead);
            this.Controls.Add(this.pnlHorLine2);
            this.Controls.Add(this.pnlBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1021, 1300);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(676, 505);
            this.Name = "ConfigurationForm";
            this.Text = "Konfigurācija";
            this.Load += new System.EventHandler(this.ConfigurationForm_Load);
            this.Shown += new System.EventHandler(this.ConfigurationForm_Shown);
            this.pnlHead.ResumeLayout(false);
            this.pnlHead.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboUserFormSkin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteBlockDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteBlockDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDataName.Properties)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
            this.pnlNavigation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlHead;
        private System.Windows.Forms.Panel pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.DateEdit dteBlockDate;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtDataName;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
        private DevExpress.XtraEditors.TextEdit txtDatabase;
        private DevExpress.XtraEditors.TextEdit txtServer;
        private DevExpress.XtraNavBar.NavBarControl navBarControl;
        private DevExpress.XtraNavBar.NavBarGroup navGroup;
        private DevExpress.XtraNavBar.NavBarItem navCompany;
        internal DevExpress.XtraNavBar.NavBarItem navWarehouse;
        private DevExpress.XtraNavBar.NavBarItem navFinance;
        internal DevExpress.XtraNavBar.NavBarItem navSalary;
        private DevExpress.XtraNavBar.NavBarItem navComission;
        private DevExpress.XtraNavBar.NavBarItem navOther;
        private System.Windows.Forms.Panel pnlNavigation;
        private System.Windows.Forms.Panel pnlMain;
        private DevExpress.XtraEditors.SimpleButton btnSaveUserAsDefault;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ComboBoxEdit cboUserFormSkin;
        private System.Windows.Forms.Panel pnlHorLine1;
        private System.Windows.Forms.Panel pnlHorLine2;
        internal DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraNavBar.NavBarItem navConnection;
    }
}
