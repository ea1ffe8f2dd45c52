/*
 * Lays out connection settings for Telema EDI, Omniva, Fitek and E-adrese as group boxes docked
 * inside one panel. When the control loads, it fills both Omniva lookup editors from one shared
 * four-row value/text table. The two Telema checkboxes exclude each other: checking one unchecks
 * the other and enables only the checked one's fields. Admin rights switch the whole panel on or
 * off at once.
 */
using DevExpress.XtraTab;
using Lorlarex.Data;
using Lorlarex.Data.DataObjects;
using Lorlarex.Drivers;
using Lorlarex.Drivers.Telema;
using Lorlarex.Drivers.Fitek;
using Lorlarex.Win.AccountantRegisterScheme;
using Lorlarex.Win.CustomControls;
using Lorlarex.Win.Forms;
using Lorlarex.Win.Messaging;
using Lorlarex.Win.PanelTools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Lorlarex.Drivers.Omniva;
using Lorlarex.Drivers.EAddress;

namespace Lorlarex.Win.Configuration
{
    public class UCConnection : UserControl, IBasePanel
    {
        /// <summary>
        /// Upper limit on the visible drop-down rows. ComboPropertySetting uses the smaller of this
        /// and the row count: 4 rows give 4, and 20 rows would give 16.
        /// </summary>
        const int dropDownItems = 16;
        private Lorlarex.Data.DataObjects.CountryList countryList;
        private Lorlarex.Data.DbSession session;

        /// <summary>
        /// The session and country list are set before InitializeComponent builds the child
        /// controls.
        /// </summary>
        public UCConnection()
        {
            session = Lorlarex.Data.DbSession.GetDbSession();
            countryList = new Lorlarex.Data.DataObjects.CountryList();
            InitializeComponent();
        }

        /// <summary>
        /// Runs after InitializeComponent has created the lookups. Both editors share one table, so
        /// a row added here appears in both. The integer Value (1–4) becomes the editor's value,
        /// and Text is what the user sees.
        /// </summary>
        private void UCConnection_Load(object sender, EventArgs e)
        {
            #region OmnivaImportTypes
            DataTable omnivaSourceTable = new DataTable();

            omnivaSourceTable.Columns.Add("Value", typeof(int));
            omnivaSourceTable.Columns.Add("Text", typeof(string));

            omnivaSourceTable.Rows.Add(1, "Noliktavā un finansēs");
            omnivaSourceTable.Rows.Add(2, "Noliktavā");
            omnivaSourceTable.Rows.Add(3, "Finansēs");
            omnivaSourceTable.Rows.Add(4, "Neimportēt");

            // Find with true also searches nested group boxes. Indexing [0] throws if no control
            // has this name. If the control is not a LookUpEdit, the as-cast gives null and
            // ComboPropertySetting then fails.
            DevExpress.XtraEditors.LookUpEdit omnivaPurchase = this.Controls.Find("lokOmnivaPurchase", true)[0] as DevExpress.XtraEditors.LookUpEdit;
            ComboPropertySetting(omnivaPurchase, omnivaSourceTable);

            DevExpress.XtraEditors.LookUpEdit omnivaSale = this.Controls.Find("lokOmnivaSale", true)[0] as DevExpress.XtraEditors.LookUpEdit;
            ComboPropertySetting(omnivaSale, omnivaSourceTable);
            #endregion
        }

        /// <summary>
        /// Order matters here: DataSource must be set before PopulateColumns builds columns from
        /// the table's fields. The "Value" column exists only after that call, so hiding it must
        /// come last. Only Text remains visible.
        /// </summary>
        private void ComboPropertySetting(DevExpress.XtraEditors.LookUpEdit lok, DataTable dt)
        {
            lok.Properties.DropDownRows = dt.Rows.Count > dropDownItems ? dropDownItems : dt.Rows.Count;
            lok.Properties.DisplayMember = "Text";
            lok.Properties.ValueMember = "Value";
            lok.Properties.DataSource = dt;
            lok.Properties.PopulateColumns();
            lok.Properties.Columns["Value"].Visible = false;
            lok.Properties.ShowHeader = false;
        }

        /// <summary>
        /// Disabling the parent panel also makes every group box and editor inside it unusable.
        /// </summary>
        public void SetAdminPriviliges(bool isAdmin)
        {
            flowAll.Enabled = isAdmin;
        }

        /// <summary>
        /// Opens a file picker filtered to .p12 files or all files. Through ref, the chosen path is
        /// written back into the certificate path editor.
        /// </summary>
        private void txtCertPathTelema_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            Lorlarex.Win.CustomControls.Browse.browseFile(ref this.txtUserCertPathTelema, "Sertifikāta fails|*.p12|Visi|*.*");
        }

        /// <summary>
        /// Example: the user ticks this box. REST.Checked = false raises the REST handler through
        /// its subscription, and the direct call runs it again; in both runs REST is unchecked, so
        /// it only disables the REST fields. This handler then enables its own five fields. The
        /// calls cannot loop, because each handler recurses only when its own box is checked.
        /// </summary>
        private void chkUserUseTelemaEdiConn_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUserUseTelemaEdiConn.Checked)
            {
                chkUserUseTelemaEdiConnRest.Checked = false;
                chkUserUseTelemaEdiConnRest_CheckedChanged(this, new EventArgs());
            }

            txtUserNameTelema.Enabled = chkUserUseTelemaEdiConn.Checked;
            txtUserPasswordTelema.Enabled = chkUserUseTelemaEdiConn.Checked;
            txtUserCertPathTelema.Enabled = chkUserUseTelemaEdiConn.Checked;
            txtUserCertPasswordTelema.Enabled = chkUserUseTelemaEdiConn.Checked;
            txtUserServiceURLTelema.Enabled = chkUserUseTelemaEdiConn.Checked;
        }

        /// <summary>
        /// Mirrors the handler above with the roles swapped. Here the API key, API URL and channel
        /// ID fields follow this box.
        /// </summary>
        private void chkUserUseTelemaEdiConnRest_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUserUseTelemaEdiConnRest.Checked)
            {
                chkUserUseTelemaEdiConn.Checked = false;
                chkUserUseTelemaEdiConn_CheckedChanged(this, new EventArgs());
            }

            txtUserApiKeyTelema.Enabled = chkUserUseTelemaEdiConnRest.Checked;
            txtUserApiUrlTelema.Enabled = chkUserUseTelemaEdiConnRest.Checked;
            txtUserChannelIdTelema.Enabled = chkUserUseTelemaEdiConnRest.Checked;
        }

        #region Designer code
        /// <summary>
        /// components owns the tooltip controller. It is released only on an explicit dispose, not
        /// when called from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All Telema fields start disabled until a checkbox handler enables them. Group boxes
        /// docked Top are added to flowAll in reverse order, so the last one added (Telema) ends up
        /// at the top, matching their Location values.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.grbTelema = new System.Windows.Forms.GroupBox();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserApiUrlTelema = new DevExpress.XtraEditors.TextEdit();
            this.txtUserChannelIdTelema = new DevExpress.XtraEditors.TextEdit();
            this.txtUserApiKeyTelema = new DevExpress.XtraEditors.TextEdit();
            this.txtUserServiceURLTelema = new DevExpress.XtraEditors.TextEdit();
            this.txtUserCertPasswordTelema = new DevExpress.XtraEditors.TextEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserPasswordTelema = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserCertPathTelema = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserNameTelema = new DevExpress.XtraEditors.TextEdit();
            this.chkUserUseTelemaEdiConnRest = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.chkUserUseTelemaEdiConn = new DevExpress.XtraEditors.CheckEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.grpOmniva = new System.Windows.Forms.GroupBox();
            this.chkOmnivaUse = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.lokOmnivaSale = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.lokOmnivaPurchase = new DevExpress.XtraEditors.LookUpEdit();
            this.txtOmnivaCode = new DevExpress.XtraEditors.TextEdit();
            this.txtOmnivaAddress = new DevExpress.XtraEditors.TextEdit();
            this.flowAll = new System.Windows.Forms.Panel();
            this.grpEAddress = new System.Windows.Forms.GroupBox();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserEAddressAddress = new DevExpress.XtraEditors.TextEdit();
            this.chkUserUseEAddress = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserEAddressThumbprint = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserEAddressUrl = new DevExpress.XtraEditors.TextEdit();
            this.grpFitek = new System.Windows.Forms.GroupBox();
            this.chkFitekUse = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtFitekPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtFitekAddress = new DevExpress.XtraEditors.TextEdit();
            this.grbTelema.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserApiUrlTelema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserChannelIdTelema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserApiKeyTelema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserServiceURLTelema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserCertPasswordTelema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPasswordTelema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserCertPathTelema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserNameTelema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserUseTelemaEdiConnRest.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserUseTelemaEdiConn.Properties)).BeginInit();
            this.grpOmniva.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOmnivaUse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokOmnivaSale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokOmnivaPurchase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOmnivaCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOmnivaAddress.Properties)).BeginInit();
            this.flowAll.SuspendLayout();
            this.grpEAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserEAddressAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserUseEAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserEAddressThumbprint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserEAddressUrl.Properties)).BeginInit();
            this.grpFitek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFitekUse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFitekPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFitekAddress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grbTelema
            // 
            this.grbTelema.Controls.Add(this.labelControl17);
            this.grbTelema.Controls.Add(this.txtUserApiUrlTelema);
            this.grbTelema.Controls.Add(this.txtUserChannelIdTelema);
            this.grbTelema.Controls.Add(this.txtUserApiKeyTelema);
            this.grbTelema.Controls.Add(this.txtUserServiceURLTelema);
            this.grbTelema.Controls.Add(this.txtUserCertPasswordTelema);
            this.grbTelema.Controls.Add(this.labelControl21);
            this.grbTelema.Controls.Add(this.labelControl24);
            this.grbTelema.Controls.Add(this.labelControl15);
            this.grbTelema.Controls.Add(this.txtUserPasswordTelema);
            this.grbTelema.Controls.Add(this.labelControl16);
            this.grbTelema.Controls.Add(this.txtUserCertPathTelema);
            this.grbTelema.Controls.Add(this.labelControl22);
            this.grbTelema.Controls.Add(this.labelControl13);
            this.grbTelema.Controls.Add(this.txtUserNameTelema);
            this.grbTelema.Controls.Add(this.chkUserUseTelemaEdiConnRest);
            this.grbTelema.Controls.Add(this.labelControl14);
            this.grbTelema.Controls.Add(this.chkUserUseTelemaEdiConn);
            this.grbTelema.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbTelema.Location = new System.Drawing.Point(5, 5);
            this.grbTelema.Name = "grbTelema";
            this.grbTelema.Size = new System.Drawing.Size(820, 190);
            this.grbTelema.TabIndex = 0;
            this.grbTelema.TabStop = false;
            this.grbTelema.Text = "Telema EDI savienojums";
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl17.Location = new System.Drawing.Point(429, 156);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(175, 16);
            this.labelControl17.TabIndex = 16;
            this.labelControl17.Text = "Telema tīmekļa servisa adrese";
            // 
            // txtUserApiUrlTelema
            // 
            this.txtUserApiUrlTelema.Enabled = false;
            this.txtUserApiUrlTelema.Location = new System.Drawing.Point(110, 104);
            this.txtUserApiUrlTelema.Name = "txtUserApiUrlTelema";
            this.txtUserApiUrlTelema.Size = new System.Drawing.Size(195, 20);
            this.txtUserApiUrlTelema.TabIndex = 6;
            // 
            // txtUserChannelIdTelema
            // 
            this.txtUserChannelIdTelema.Enabled = false;
            this.txtUserChannelIdTelema.Location = new System.Drawing.Point(110, 52);
            this.txtUserChannelIdTelema.Name = "txtUserChannelIdTelema";
            this.txtUserChannelIdTelema.Size = new System.Drawing.Size(195, 20);
            this.txtUserChannelIdTelema.TabIndex = 2;
            // 
            // txtUserApiKeyTelema
            // 
            this.txtUserApiKeyTelema.Enabled = false;
            this.txtUserApiKeyTelema.Location = new System.Drawing.Point(110, 78);
            this.txtUserApiKeyTelema.Name = "txtUserApiKeyTelema";
            this.txtUserApiKeyTelema.Size = new System.Drawing.Size(195, 20);
            this.txtUserApiKeyTelema.TabIndex = 4;
            // 
            // txtUserServiceURLTelema
            // 
            this.txtUserServiceURLTelema.Enabled = false;
            this.txtUserServiceURLTelema.Location = new System.Drawing.Point(610, 155);
            this.txtUserServiceURLTelema.Name = "txtUserServiceURLTelema";
            this.txtUserServiceURLTelema.Size = new System.Drawing.Size(195, 20);
            this.txtUserServiceURLTelema.TabIndex = 17;
            // 
            // txtUserCertPasswordTelema
            // 
            this.txtUserCertPasswordTelema.Enabled = false;
            this.txtUserCertPasswordTelema.Location = new System.Drawing.Point(610, 130);
            this.txtUserCertPasswordTelema.Name = "txtUserCertPasswordTelema";
            this.txtUserCertPasswordTelema.Properties.PasswordChar = '*';
            this.txtUserCertPasswordTelema.Size = new System.Drawing.Size(195, 20);
            this.txtUserCertPasswordTelema.TabIndex = 15;
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl21.Location = new System.Drawing.Point(18, 105);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(85, 16);
            this.labelControl21.TabIndex = 5;
            this.labelControl21.Text = "Servisa adrese";
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl24.Location = new System.Drawing.Point(39, 79);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(64, 16);
            this.labelControl24.TabIndex = 3;
            this.labelControl24.Text = "API atslēga";
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl15.Location = new System.Drawing.Point(515, 79);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(89, 16);
            this.labelControl15.TabIndex = 10;
            this.labelControl15.Text = "Lietotāja parole";
            // 
            // txtUserPasswordTelema
            // 
            this.txtUserPasswordTelema.Enabled = false;
            this.txtUserPasswordTelema.Location = new System.Drawing.Point(610, 78);
            this.txtUserPasswordTelema.Name = "txtUserPasswordTelema";
            this.txtUserPasswordTelema.Properties.PasswordChar = '*';
            this.txtUserPasswordTelema.Size = new System.Drawing.Size(195, 20);
            this.txtUserPasswordTelema.TabIndex = 11;
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl16.Location = new System.Drawing.Point(506, 131);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(98, 16);
            this.labelControl16.TabIndex = 14;
            this.labelControl16.Text = "Sertifikāta parole";
            // 
            // txtUserCertPathTelema
            // 
            this.txtUserCertPathTelema.Enabled = false;
            this.txtUserCertPathTelema.Location = new System.Drawing.Point(610, 104);
            this.txtUserCertPathTelema.Name = "txtUserCertPathTelema";
            this.txtUserCertPathTelema.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtUserCertPathTelema.Size = new System.Drawing.Size(195, 20);
            this.txtUserCertPathTelema.TabIndex = 13;
            this.txtUserCertPathTelema.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtCertPathTelema_ButtonClick);
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl22.Location = new System.Drawing.Point(49, 53);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(54, 16);
            this.labelControl22.TabIndex = 1;
            this.labelControl22.Text = "Kanāla ID";
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl13.Location = new System.Drawing.Point(531, 53);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(73, 16);
            this.labelControl13.TabIndex = 8;
            this.labelControl13.Text = "Lietotājvārds";
            // 
            // txtUserNameTelema
            // 
            this.txtUserNameTelema.Enabled = false;
            this.txtUserNameTelema.Location = new System.Drawing.Point(610, 52);
            this.txtUserNameTelema.Name = "txtUserNameTelema";
            this.txtUserNameTelema.Size = new System.Drawing.Size(195, 20);
            this.txtUserNameTelema.TabIndex = 9;
            // 
            // chkUserUseTelemaEdiConnRest
            // 
            this.chkUserUseTelemaEdiConnRest.Location = new System.Drawing.Point(14, 22);
            this.chkUserUseTelemaEdiConnRest.Name = "chkUserUseTelemaEdiConnRest";
            this.chkUserUseTelemaEdiConnRest.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserUseTelemaEdiConnRest.Properties.Appearance.Options.UseFont = true;
            this.chkUserUseTelemaEdiConnRest.Properties.Caption = "Izmantot jauno savienojumu ar Telema EDI";
            this.chkUserUseTelemaEdiConnRest.Size = new System.Drawing.Size(314, 20);
            toolTipTitleItem1.Text = "Sistēmu Lorlarex iespējams saslēgt ar Telema EDI ";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.chkUserUseTelemaEdiConnRest.SuperTip = superToolTip1;
            this.chkUserUseTelemaEdiConnRest.TabIndex = 0;
            this.chkUserUseTelemaEdiConnRest.CheckedChanged += new System.EventHandler(this.chkUserUseTelemaEdiConnRest_CheckedChanged);
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl14.Location = new System.Drawing.Point(455, 105);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(149, 16);
            this.labelControl14.TabIndex = 12;
            this.labelControl14.Text = "Sertifikāta atrašanās vieta";
            // 
            // chkUserUseTelemaEdiConn
            // 
            this.chkUserUseTelemaEdiConn.Location = new System.Drawing.Point(427, 22);
            this.chkUserUseTelemaEdiConn.Name = "chkUserUseTelemaEdiConn";
            this.chkUserUseTelemaEdiConn.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserUseTelemaEdiConn.Properties.Appearance.Options.UseFont = true;
            this.chkUserUseTelemaEdiConn.Properties.Caption = "Izmantot veco savienojumu ar Telema EDI ";
            this.chkUserUseTelemaEdiConn.Size = new System.Drawing.Size(281, 20);
            toolTipTitleItem2.Text = "Sistēmu Lorlarex iespējams saslēgt ar Telema EDI ";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.chkUserUseTelemaEdiConn.SuperTip = superToolTip2;
            this.chkUserUseTelemaEdiConn.TabIndex = 7;
            this.chkUserUseTelemaEdiConn.CheckedChanged += new System.EventHandler(this.chkUserUseTelemaEdiConn_CheckedChanged);
            // 
            // grpOmniva
            // 
            this.grpOmniva.Controls.Add(this.chkOmnivaUse);
            this.grpOmniva.Controls.Add(this.labelControl20);
            this.grpOmniva.Controls.Add(this.lokOmnivaSale);
            this.grpOmniva.Controls.Add(this.labelControl26);
            this.grpOmniva.Controls.Add(this.labelControl25);
            this.grpOmniva.Controls.Add(this.labelControl23);
            this.grpOmniva.Controls.Add(this.labelControl19);
            this.grpOmniva.Controls.Add(this.lokOmnivaPurchase);
            this.grpOmniva.Controls.Add(this.txtOmnivaCode);
            this.grpOmniva.Controls.Add(this.txtOmnivaAddress);
            this.grpOmniva.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpOmniva.Location = new System.Drawing.Point(5, 195);
            this.grpOmniva.Name = "grpOmniva";
            this.grpOmniva.Size = new System.Drawing.Size(820, 124);
            this.grpOmniva.TabIndex = 5;
            this.grpOmniva.TabStop = false;
            this.grpOmniva.Text = "Omniva savienojums";
            // 
            // chkOmnivaUse
            // 
            this.chkOmnivaUse.Location = new System.Drawing.Point(14, 24);
            this.chkOmnivaUse.Name = "chkOmnivaUse";
            this.chkOmnivaUse.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkOmnivaUse.Properties.Appearance.Options.UseFont = true;
            this.chkOmnivaUse.Properties.Caption = "Izmantot savienojumu ar Omniva";
            this.chkOmnivaUse.Size = new System.Drawing.Size(281, 20);
            this.chkOmnivaUse.TabIndex = 0;
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl20.Location = new System.Drawing.Point(66, 76);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(128, 16);
            this.labelControl20.TabIndex = 0;
            this.labelControl20.Text = "ERP autorizācijas kods";
            // 
            // lokOmnivaSale
            // 
            this.lokOmnivaSale.Location = new System.Drawing.Point(604, 75);
            this.lokOmnivaSale.Name = "lokOmnivaSale";
            this.lokOmnivaSale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokOmnivaSale.Properties.NullText = "";
            this.lokOmnivaSale.Properties.PopupWidth = 330;
            this.lokOmnivaSale.Properties.ShowFooter = false;
            this.lokOmnivaSale.Properties.ShowHeader = false;
            this.lokOmnivaSale.Size = new System.Drawing.Size(138, 20);
            this.lokOmnivaSale.TabIndex = 2;
            // 
            // labelControl26
            // 
            this.labelControl26.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl26.Location = new System.Drawing.Point(533, 76);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(60, 16);
            this.labelControl26.TabIndex = 0;
            this.labelControl26.Text = "Pārdošana";
            // 
            // labelControl25
            // 
            this.labelControl25.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl25.Location = new System.Drawing.Point(534, 50);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(59, 16);
            this.labelControl25.TabIndex = 0;
            this.labelControl25.Text = "Iepirkšana";
            // 
            // labelControl23
            // 
            this.labelControl23.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl23.Location = new System.Drawing.Point(532, 22);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(176, 16);
            this.labelControl23.TabIndex = 0;
            this.labelControl23.Text = "Importējamo dokumentu veidi:";
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl19.Location = new System.Drawing.Point(19, 50);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(175, 16);
            this.labelControl19.TabIndex = 0;
            this.labelControl19.Text = "Omniva tīmekļa servisa adrese";
            // 
            // lokOmnivaPurchase
            // 
            this.lokOmnivaPurchase.Location = new System.Drawing.Point(604, 49);
            this.lokOmnivaPurchase.Name = "lokOmnivaPurchase";
            this.lokOmnivaPurchase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lokOmnivaPurchase.Properties.NullText = "";
            this.lokOmnivaPurchase.Properties.ShowFooter = false;
            this.lokOmnivaPurchase.Properties.ShowHeader = false;
            this.lokOmnivaPurchase.Size = new System.Drawing.Size(138, 20);
            this.lokOmnivaPurchase.TabIndex = 1;
            // 
            // txtOmnivaCode
            // 
            this.txtOmnivaCode.Location = new System.Drawing.Point(200, 75);
            this.txtOmnivaCode.Name = "txtOmnivaCode";
            this.txtOmnivaCode.Properties.Mask.EditMask = "f2";
            this.txtOmnivaCode.Size = new System.Drawing.Size(322, 20);
            this.txtOmnivaCode.TabIndex = 2;
            // 
            // txtOmnivaAddress
            // 
            this.txtOmnivaAddress.Location = new System.Drawing.Point(200, 49);
            this.txtOmnivaAddress.Name = "txtOmnivaAddress";
            this.txtOmnivaAddress.Properties.Mask.EditMask = "f2";
            this.txtOmnivaAddress.Size = new System.Drawing.Size(322, 20);
            this.txtOmnivaAddress.TabIndex = 1;
            // 
            // flowAll
            // 
            this.flowAll.AutoSize = true;
            this.flowAll.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowAll.BackColor = System.Drawing.Color.Transparent;
            this.flowAll.Controls.Add(this.grpEAddress);
            this.flowAll.Controls.Add(this.grpFitek);
            this.flowAll.Controls.Add(this.grpOmniva);
            this.flowAll.Controls.Add(this.grbTelema);
            this.flowAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowAll.Location = new System.Drawing.Point(0, 0);
            this.flowAll.Name = "flowAll";
            this.flowAll.Padding = new System.Windows.Forms.Padding(5);
            this.flowAll.Size = new System.Drawing.Size(830, 568);
            this.flowAll.TabIndex = 4;
            // 
            // grpEAddress
            // 
            this.grpEAddress.Controls.Add(this.labelControl4);
            this.grpEAddress.Controls.Add(this.txtUserEAddressAddress);
            this.grpEAddress.Controls.Add(this.chkUserUseEAddress);
            this.grpEAddress.Controls.Add(this.labelControl2);
            this.grpEAddress.Controls.Add(this.txtUserEAddressThumbprint);
            this.grpEAddress.Controls.Add(this.labelControl3);
            this.grpEAddress.Controls.Add(this.txtUserEAddressUrl);
            this.grpEAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpEAddress.Location = new System.Drawing.Point(5, 426);
            this.grpEAddress.Name = "grpEAddress";
            this.grpEAddress.Size = new System.Drawing.Size(820, 137);
            this.grpEAddress.TabIndex = 15;
            this.grpEAddress.TabStop = false;
            this.grpEAddress.Text = "E-adrese savienojums";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl4.Location = new System.Drawing.Point(97, 102);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(97, 16);
            this.labelControl4.TabIndex = 16;
            this.labelControl4.Text = "sūtītāja E-adrese";
            // 
            // txtUserEAddressAddress
            // 
            this.txtUserEAddressAddress.Location = new System.Drawing.Point(200, 101);
            this.txtUserEAddressAddress.Name = "txtUserEAddressAddress";
            this.txtUserEAddressAddress.Size = new System.Drawing.Size(195, 20);
            this.txtUserEAddressAddress.TabIndex = 3;
            // 
            // chkUserUseEAddress
            // 
            this.chkUserUseEAddress.Location = new System.Drawing.Point(14, 24);
            this.chkUserUseEAddress.Name = "chkUserUseEAddress";
            this.chkUserUseEAddress.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkUserUseEAddress.Properties.Appearance.Options.UseFont = true;
            this.chkUserUseEAddress.Properties.Caption = "Izmantot savienojumu ar E-adrese";
            this.chkUserUseEAddress.Size = new System.Drawing.Size(281, 20);
            this.chkUserUseEAddress.TabIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl2.Location = new System.Drawing.Point(66, 76);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(128, 16);
            this.labelControl2.TabIndex = 14;
            this.labelControl2.Text = "sertifikāta nospiedums";
            // 
            // txtUserEAddressThumbprint
            // 
            this.txtUserEAddressThumbprint.Location = new System.Drawing.Point(200, 75);
            this.txtUserEAddressThumbprint.Name = "txtUserEAddressThumbprint";
            this.txtUserEAddressThumbprint.Size = new System.Drawing.Size(195, 20);
            this.txtUserEAddressThumbprint.TabIndex = 2;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl3.Location = new System.Drawing.Point(11, 50);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(183, 16);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "E-adrese tīmekļa servisa adrese";
            // 
            // txtUserEAddressUrl
            // 
            this.txtUserEAddressUrl.Location = new System.Drawing.Point(200, 49);
            this.txtUserEAddressUrl.Name = "txtUserEAddressUrl";
            this.txtUserEAddressUrl.Properties.Mask.EditMask = "f2";
            this.txtUserEAddressUrl.Size = new System.Drawing.Size(322, 20);
            this.txtUserEAddressUrl.TabIndex = 1;
            // 
            // grpFitek
            // 
            this.grpFitek.Controls.Add(this.chkFitekUse);
            this.grpFitek.Controls.Add(this.labelControl1);
            this.grpFitek.Controls.Add(this.txtFitekPassword);
            this.grpFitek.Controls.Add(this.labelControl11);
            this.grpFitek.Controls.Add(this.txtFitekAddress);
            this.grpFitek.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpFitek.Location = new System.Drawing.Point(5, 319);
            this.grpFitek.Name = "grpFitek";
            this.grpFitek.Size = new System.Drawing.Size(820, 107);
            this.grpFitek.TabIndex = 6;
            this.grpFitek.TabStop = false;
            this.grpFitek.Text = "Fitek savienojums";
            // 
            // chkFitekUse
            // 
            this.chkFitekUse.Location = new System.Drawing.Point(14, 24);
            this.chkFitekUse.Name = "chkFitekUse";
            this.chkFitekUse.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.chkFitekUse.Properties.Appearance.Options.UseFont = true;
            this.chkFitekUse.Properties.Caption = "Izmantot savienojumu ar Fitek";
            this.chkFitekUse.Size = new System.Drawing.Size(281, 20);
            this.chkFitekUse.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl1.Location = new System.Drawing.Point(130, 76);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(64, 16);
            this.labelControl1.TabIndex = 14;
            this.labelControl1.Text = "API atslēga";
            // 
            // txtFitekPassword
            // 
            this.txtFitekPassword.Location = new System.Drawing.Point(200, 75);
            this.txtFitekPassword.Name = "txtFitekPassword";
            this.txtFitekPassword.Size = new System.Drawing.Size(195, 20);
            this.txtFitekPassword.TabIndex = 3;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.labelControl11.Location = new System.Drawing.Point(35, 50);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(159, 16);
            this.labelControl11.TabIndex = 0;
            this.labelControl11.Text = "Fitek tīmekļa servisa adrese";
            // 
            // txtFitekAddress
            // 
            this.txtFitekAddress.Location = new System.Drawing.Point(200, 49);
            this.txtFitekAddress.Name = "txtFitekAddress";
            this.txtFitekAddress.Properties.Mask.EditMask = "f2";
            this.txtFitekAddress.Size = new System.Drawing.Size(322, 20);
            this.txtFitekAddress.TabIndex = 1;
            // 
            // UCConnection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImage = global::Lorlarex.Win.Properties.Resources.pattern;
            this.Controls.Add(this.flowAll);
            this.MinimumSize = new System.Drawing.Size(830, 0);
            this.Name = "UCConnection";
            this.Size = new System.Drawing.Size(830, 568);
            this.Load += new System.EventHandler(this.UCConnection_Load);
            this.grbTelema.ResumeLayout(false);
            this.grbTelema.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserApiUrlTelema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserChannelIdTelema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserApiKeyTelema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserServiceURLTelema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserCertPasswordTelema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPasswordTelema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserCertPathTelema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserNameTelema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserUseTelemaEdiConnRest.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserUseTelemaEdiConn.Properties)).EndInit();
            this.grpOmniva.ResumeLayout(false);
            this.grpOmniva.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkOmnivaUse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokOmnivaSale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lokOmnivaPurchase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOmnivaCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOmnivaAddress.Properties)).EndInit();
            this.flowAll.ResumeLayout(false);
            this.grpEAddress.ResumeLayout(false);
            this.grpEAddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserEAddressAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUserUseEAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserEAddressThumbprint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserEAddressUrl.Properties)).EndInit();
            this.grpFitek.ResumeLayout(false);
            this.grpFitek.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFitekUse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFitekPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFitekAddress.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Container that the tooltip controller registers with, so Dispose frees it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private System.Windows.Forms.GroupBox grbTelema;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.TextEdit txtUserServiceURLTelema;
        private DevExpress.XtraEditors.TextEdit txtUserCertPasswordTelema;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit txtUserPasswordTelema;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.ButtonEdit txtUserCertPathTelema;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit txtUserNameTelema;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.CheckEdit chkUserUseTelemaEdiConn;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.CheckEdit chkUserUseTelemaEdiConnRest;
        private DevExpress.XtraEditors.TextEdit txtUserApiUrlTelema;
        private DevExpress.XtraEditors.TextEdit txtUserChannelIdTelema;
        private DevExpress.XtraEditors.TextEdit txtUserApiKeyTelema;
        private System.Windows.Forms.GroupBox grpOmniva;
        private DevExpress.XtraEditors.CheckEdit chkOmnivaUse;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LookUpEdit lokOmnivaSale;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LookUpEdit lokOmnivaPurchase;
        private DevExpress.XtraEditors.TextEdit txtOmnivaCode;
        private DevExpress.XtraEditors.TextEdit txtOmnivaAddress;
        /// <summary>
        /// Parent of all four group boxes; SetAdminPriviliges enables or disables it as a whole.
        /// </summary>
        private System.Windows.Forms.Panel flowAll;
        private System.Windows.Forms.GroupBox grpFitek;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtFitekPassword;
        private DevExpress.XtraEditors.CheckEdit chkFitekUse;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit txtFitekAddress;
        private System.Windows.Forms.GroupBox grpEAddress;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtUserEAddressAddress;
        private DevExpress.XtraEditors.CheckEdit chkUserUseEAddress;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtUserEAddressThumbprint;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtUserEAddressUrl;
        #endregion

    }
}
