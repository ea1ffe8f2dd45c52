/*
 * Lets the user view and edit settings held in two stores, a database-wide DatabaseValues and a
 * per-user UserValues, through seven panel user controls shown one at a time beside a navigation
 * bar. Controls are bound by name: the first three letters pick the editor kind and the rest of
 * the name is the settings key, and any name containing "User" goes to the user store. On Shown
 * the panels are added and LoadData walks each panel's controls, fills them from the stores and
 * attaches validation. OK runs UpdateData, which reads the controls back into the stores, saves
 * both and closes the form. Dates are kept in the stores as day counts from 1 January 1753.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorlarex.Data;
using Lorlarex.Data.ConfigurationData;
using DevExpress.XtraEditors;
using Lorlarex.Win.Forms;
using Lorlarex.Win.Forms.MessageBox;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using Lorlarex.Win.Properties;
using DevExpress.LookAndFeel;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace Lorlarex.Win.Configuration
{
    /// <summary>
    /// Defines the <see cref="ConfigurationForm" />.
    /// </summary>
    public partial class ConfigurationForm : Form
    {
        #region Fields

        /// <summary>
        /// Defines the configurationDB.
        /// </summary>
        private DatabaseValues configurationDB;

        /// <summary>
        /// Defines the dbOldValues.
        /// </summary>
        private DatabaseValues dbOldValues;

        /// <summary>
        /// Defines the configurationUSR.
        /// </summary>
        private UserValues configurationUSR;

        /// <summary>
        /// Defines the controlList.
        /// </summary>
        private Dictionary<string, string> controlList = new Dictionary<string, string>();

        /// <summary>
        /// Defines the companyPanel.
        /// </summary>
        private UCCompany companyPanel;

        /// <summary>
        /// Defines the warehousePanel.
        /// </summary>
        private UCWarehouse warehousePanel;

        /// <summary>
        /// Defines the otherPanel.
        /// </summary>
        private UCOther otherPanel;

        /// <summary>
        /// Defines the salaryPanel.
        /// </summary>
        private UCSalary salaryPanel;

        /// <summary>
        /// Defines the financePanel.
        /// </summary>
        private UCFinance financePanel;

        /// <summary>
        /// Defines the comissionPanel.
        /// </summary>
        private UCComission comissionPanel;

        /// <summary>
        /// Defines the connectionPanel.
        /// </summary>
        private UCConnection connectionPanel;

        /// <summary>
        /// Defines the panels.
        /// </summary>
        private UserControl[] panels;

        /// <summary>
        /// Defines the maxControlLength.
        /// </summary>
        private const int maxControlLength = 255;

        /// <summary>
        /// Defines the companyIco.
        /// </summary>
        public string companyIco = "";

        /// <summary>
        /// Defines the CP_NOCLOSE_BUTTON.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationForm"/> class.
        /// </summary>
        /// <param name="picturePath">The picturePath<see cref="string"/>.</param>
        public ConfigurationForm(string picturePath)
        {
            // Both stores are fetched and loaded before InitializeComponent and before any panel
            // exists, so LoadData in Shown can read values from them at any time.
            configurationDB = DatabaseValues.GetDatabaseValuesInstance();
            configurationUSR = UserValues.GetUserValuesInstance();
            configurationDB.LoadValues();
            configurationUSR.LoadUserValues();
            InitializeComponent();

            // Create control panels
            companyPanel = new UCCompany();
            // Each panel is created here but not yet placed on the form; AddPanels does that in
            // Shown, once the form has a handle.
            warehousePanel = new UCWarehouse();
            otherPanel = new UCOther();
            salaryPanel = new UCSalary();
            financePanel = new UCFinance();
            comissionPanel = new UCComission();
            connectionPanel = new UCConnection();
            // Kept as a path; Load uses it only if the file exists, for both the navigation image
            // and the window icon.
            companyIco = picturePath;
            // The order here must match the order of the navigation group's links (company,
            // warehouse, finance, salary, connection, comission, other), because
            // navBarControl_SelectedLinkChanged picks a panel by the selected link's index. It is
            // not the order of navBarControl.Items, where navOther comes before navConnection.
            panels = new UserControl[] { companyPanel, warehousePanel, financePanel, salaryPanel, connectionPanel, comissionPanel, otherPanel };
        }

        #endregion

        /// <summary>
        /// The ConfigurationForm_Load.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void ConfigurationForm_Load(object sender, EventArgs e)
        {
            // Sets the editors' localizer before the form's editors show any built-in text.
            Localizer.Active = new GermanLocalizer();

            // An empty path or a missing file leaves the designer's image and icon in place
            // instead of throwing.
            if (!string.IsNullOrEmpty(companyIco) && File.Exists(companyIco))
            {
                // The picture is scaled to 34 by 34 pixels for the navigation item; Items[0] is
                // navCompany, the first item added in the designer.
                System.Drawing.Image img = new Bitmap(Image.FromFile(companyIco, true), new Size(34, 34));
                navBarControl.Items[0].SmallImage = img;
                // The Icon constructor reads the same file, so the path must point to an
                // icon-format file or this line throws.
                this.Icon = new Icon(companyIco);
            }

            // A placeholder selection; AddValuesToMainForm replaces it with the user's stored skin
            // when Shown runs LoadData.
            cboUserFormSkin.EditValue = "LorlarexUV";
            // Lets the form see key presses before the focused control does.
            this.KeyPreview = true;
        }

        /// <summary>
        /// The ConfigurationForm_Shown.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void ConfigurationForm_Shown(object sender, EventArgs e)
        {
            // Server and database names are shown read-only in the header.
            DbSession dbSession = DbSession.GetDbSession();
            txtServer.Text = dbSession.Server;
            txtDatabase.Text = dbSession.Database;

            // Non-admins may view but not change the data name or the block date. UpdateData also
            // saves the database store and updates the block date only for admins.
            if (!DbSession.IsAdmin)
            {
                txtDataName.Properties.ReadOnly = true;
                dteBlockDate.Properties.ReadOnly = true;
            }

            // Records whether LoadData finished, so the catch block can tell a failed load from a
            // failure in the later skin setup.
            bool dataLoaded = false;
            try
            {
                // Panels are added hidden; ChangePanel then shows only the company panel, and the
                // first link is selected to match it, which overrides the designer's
                // SelectedLinkIndex of 4.
                AddPanels();
                otherPanel.CheckGateways();
                ChangePanel(companyPanel);
                navBarControl.SelectedLink = navBarControl.Groups[0].ItemLinks[0];

                // The salary income table is loaded before LoadData fills the panels' own editors.
                salaryPanel.LoadIncomeTable();
                LoadData();
                // Set only after every panel has been filled and SetDataIsLoaded has been called.
                dataLoaded = true;

                // Calls the warehouse panel's check-changed handler directly, with null sender and
                // arguments, once the loaded values are in place.
                warehousePanel.chkTimberInventory_CheckedChanged(null, null);

                // Skin libraries are registered here, after LoadData, so the combo list built
                // below includes their skins.
                DevExpress.UserSkins.BonusSkins.Register();
                DevExpress.UserSkins.OfficeSkins.Register();

                DevExpress.Skins.SkinManager.EnableFormSkins();
                DevExpress.Skins.SkinManager.EnableMdiFormSkins();

                // Builds the list shown in cboUserFormSkin from every registered skin name.
                List<string> z = new List<string>();
                foreach (var item in DevExpress.Skins.SkinManager.Default.Skins)
                {
                    // The skin registered as "UVSkin" is listed under the display name
                    // "LorlarexUV". Each place that reads or writes the combo maps between the two
                    // names.
                    if (((DevExpress.Skins.SkinContainer)item).SkinName == "UVSkin")
                    {
                        // "UVSkin" appears in the list as "LorlarexUV"; UpdateMainFormValues and
                        // comboBoxEdit1_SelectedIndexChanged turn the display name back into
                        // "UVSkin".
                        z.Add("LorlarexUV");
                    }
                    else
                    {
                        z.Add(((DevExpress.Skins.SkinContainer)item).SkinName);
                    }
                }

                // These three names are removed from the offered list; Remove does nothing when a
                // name is absent.
                z.Remove("UVTest1");
                z.Remove("UVTest2");
                z.Remove("UVTest3");
                // Sorted by the default string comparison, so "LorlarexUV" sits among the other
                // names alphabetically.
                z.Sort();
                cboUserFormSkin.Properties.Items.AddRange(z.ToArray());

            }
            catch (Exception ex)
            {
                // A failure in any step above, including LoadData, is shown as a message and skips
                // the rest of the block, so the skin list may stay empty. If the panels were not
                // fully loaded, the form closes without saving.
                LorlarexMessageBox.Show(ex.Message);
                // When loading failed the form closes at once, so nothing half-filled can reach
                // UpdateData. When only the skin setup failed, the form stays open with its values
                // loaded.
                if (!dataLoaded)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// The btnOk_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // UpdateData saves and then closes the form itself.
            UpdateData();
        }

        /// <summary>
        /// The btnCancel_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing anything back to either store.
            Close();
        }

        /// <summary>
        /// The btnSaveUserAsDefault_Click.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void btnSaveUserAsDefault_Click(object sender, EventArgs e)
        {
            // Asks for confirmation first; answering No leaves both stores untouched.
            if (LorlarexMessageBox.Show("Vēlaties ievadītos lietotāja sistēmas iestatījumus saglabāt kā noklusētos?",
                                      LorlarexMessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Copies every panel's current control values into the stores, so the default
                // reflects what is on screen, including database-store keys written by the same
                // pass.
                foreach (var panel in panels)
                {
                    UpdateValues(panel);
                }
                // Only the user store's default is saved; nothing else is written and the form
                // stays open.
                configurationUSR.UpdateUserDefaultConfiguration();
                LorlarexMessageBox.Show("Noklusētie lietotāja sistēmas iestatījumi saglabāti!", LorlarexMessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// The LoadData.
        /// </summary>
        public void LoadData()
        {
            // Header values (data name, block date, skin) are filled first, outside the per-panel
            // loop.
            AddValuesToMainForm();

            string value = "";
            // Maps settings keys to whether they may be empty. A key whose value is false gets
            // ErrorHandler on Validating; keys missing from the map get no check.
            Dictionary<string, bool> nullableValues = DatabaseValues.GetNullable();
            // Each panel is walked on its own, with a fresh dictionary, so control names only need
            // to be unique within one panel.
            foreach (var panel in panels)
            {
                try
                {
                    // controlList is a shared field; it is rebuilt here before each panel and also
                    // reused by UpdateValues and SetControlsFont.
                    controlList = new Dictionary<string, string>();
                    AddControlsToDictionary(panel, controlList);

                    foreach (var control in controlList)
                    {
                        // Removes the three-letter prefix to get the store key, e.g. "txtBankName"
                        // gives "BankName".
                        string controlType = control.Key.Substring(3, (control.Key.Length - 3));
                        string controlValue = control.Key;

                        // A name containing "User" anywhere, not only after the prefix, is read
                        // from the user store.
                        if (!control.Key.Contains("User"))
                        {
                            // The switch uses the first three characters of the name; names with
                            // any other prefix are collected but ignored here.
                            switch (control.Key[0].ToString() + control.Key[1].ToString() + control.Key[2].ToString())
                            {
                                case "txt":
                                    // The store is indexed by the key without prefix; the editor
                                    // is found again by its full name, searching child containers,
                                    // and the first match is used.
                                    value = configurationDB[controlType];
                                    TextEdit txtParsed = (panel.Controls.Find(controlValue, true)[0]) as TextEdit;
                                    txtParsed.Text = value;
                                    // Every text editor loaded here is capped at maxControlLength,
                                    // 255 characters.
                                    txtParsed.Properties.MaxLength = maxControlLength;

                                    // Validation is attached only for keys marked as non-nullable,
                                    // so these fields cannot lose focus while empty.
                                    if (nullableValues.ContainsKey(controlType) && !nullableValues[controlType])
                                    {
                                        txtParsed.Validating += new CancelEventHandler(ErrorHandler);
                                    }
                                    // Numeric-mask editors get DisableSpinEvent, so the spin
                                    // action cannot change the number.
                                    if (txtParsed.Properties.Mask.MaskType == DevExpress.XtraEditors.Mask.MaskType.Numeric)
                                    {
                                        txtParsed.Spin += DisableSpinEvent;
                                    }
                                    break;
                                // Button editors are filled and validated like text editors, but
                                // their length is not capped.
                                case "bxt":
                                    value = configurationDB[controlType];
                                    ButtonEdit bxtParsed = (panel.Controls.Find(controlValue, true)[0]) as ButtonEdit;
                                    bxtParsed.Text = value;

                                    if (nullableValues.ContainsKey(controlType) && !nullableValues[controlType])
                                    {
                                        bxtParsed.Validating += new CancelEventHandler(ErrorHandler);
                                    }
                                    if (bxtParsed.Properties.Mask.MaskType == DevExpress.XtraEditors.Mask.MaskType.Numeric)
                                    {
                                        bxtParsed.Spin += DisableSpinEvent;
                                    }
                                    break;
                                // "dtx" editors only get the length cap and spin block; their text
                                // is not loaded from a store here, and UpdateValues has no "dtx"
                                // case.
                                case "dtx":
                                    TextEdit dtxParsed = (panel.Controls.Find(controlValue, true)[0]) as TextEdit;
                                    dtxParsed.Properties.MaxLength = maxControlLength;
                                    if (dtxParsed.Properties.Mask.MaskType == DevExpress.XtraEditors.Mask.MaskType.Numeric)
                                    {
                                        dtxParsed.Spin += DisableSpinEvent;
                                    }
                                    break;
                                case "chk":
                                    value = configurationDB[controlType];
                                    CheckEdit chkParsed = (panel.Controls.Find(controlValue, true)[0]) as CheckEdit;

                                    // On the database side an empty stored value hides the check
                                    // box and skips the check state and validation.
                                    if (string.IsNullOrEmpty(value))
                                    {
                                        chkParsed.Visible = false;
                                        break;
                                    }
                                    else
                                    {
                                        chkParsed.Visible = true;
                                    }

                                    // Any non-zero number checks the box, e.g. "-1" (what
                                    // UpdateValues writes for True) or "1"; "0" clears it.
                                    chkParsed.Checked = (Convert.ToInt32(value) == 0) ? false : true;

                                    if (nullableValues.ContainsKey(controlType) && !nullableValues[controlType])
                                    {
                                        chkParsed.Validating += new CancelEventHandler(ErrorHandler);
                                    }
                                    break;
                                case "dte":
                                    value = configurationDB[controlType];
                                    DateEdit dteParsed = (panel.Controls.Find(controlValue, true)[0]) as DateEdit;

                                    // The stored value is a day count: "31" gives GetDate(31) = 1
                                    // February 1753, formatted as a short date in the current
                                    // culture and parsed back by Convert.ToDateTime.
                                    var tempValue = !string.IsNullOrEmpty(value) ? string.Format("{0:d}", GetDate(Convert.ToInt32(value))) : value;

                                    if (!string.IsNullOrEmpty(tempValue))
                                    {
                                        dteParsed.EditValue = Convert.ToDateTime(tempValue);
                                    }
                                    else
                                    {
                                        // An empty stored value clears the date.
                                        dteParsed.EditValue = null;
                                    }

                                    if (nullableValues.ContainsKey(controlType) && !nullableValues[controlType])
                                    {
                                        dteParsed.Validating += new CancelEventHandler(ErrorHandler);
                                    }
                                    break;
                                case "cbo":
                                    value = configurationDB[controlType];
                                    ComboBoxEdit cboParsed = (panel.Controls.Find(controlValue, true)[0]) as ComboBoxEdit;
                                    // DisableScrolling stops the mouse wheel from changing the
                                    // selection while the user scrolls the panel.
                                    cboParsed.Properties.MouseWheel += new MouseEventHandler(DisableScrolling);


                                    // A stored value missing from the list is added and selected,
                                    // so it survives the round trip; names containing "Bank" are
                                    // not extended and the value is assigned to SelectedItem as
                                    // is.
                                    if (!cboParsed.Properties.Items.Contains(value) && !control.Key.Contains("Bank"))
                                    {
                                        cboParsed.Properties.Items.Add(value);
                                        cboParsed.SelectedItem = value;
                                    }
                                    else
                                    {
                                        cboParsed.SelectedItem = value;
                                    }

                                    if (nullableValues.ContainsKey(controlType) && !nullableValues[controlType])
                                    {
                                        cboParsed.Validating += new CancelEventHandler(ErrorHandler);
                                    }

                                    break;
                                // A lookup's stored text becomes a bool for "True" or "False" and
                                // an int for anything else, so the lookup's key values must be of
                                // that type.
                                case "lok":
                                    value = configurationDB[controlType];
                                    LookUpEdit lokParsed = (panel.Controls.Find(controlValue, true)[0]) as LookUpEdit;
                                    lokParsed.Properties.MouseWheel += new MouseEventHandler(DisableScrolling);


                                    // A non-empty value that is neither "True" nor "False" must
                                    // parse as an int, or Convert.ToInt32 throws and LoadData
                                    // fails.
                                    if (!string.IsNullOrEmpty(value))
                                    {
                                        if (value == "False" || value == "True")
                                        {
                                            lokParsed.EditValue = Convert.ToBoolean(string.IsNullOrEmpty(value.ToString()) ? null : value);
                                        }
                                        else
                                        {
                                            lokParsed.EditValue = Convert.ToInt32(string.IsNullOrEmpty(value.ToString()) ? null : value);
                                        }
                                    }
                                    else
                                    {
                                        // An empty value reaches Convert.ToInt32 as a null string,
                                        // which gives 0, so an empty lookup is set to key 0.
                                        lokParsed.EditValue = Convert.ToInt32(string.IsNullOrEmpty(value.ToString()) ? null : value);
                                    }

                                    if (nullableValues.ContainsKey(controlType) && !nullableValues[controlType])
                                    {
                                        lokParsed.Validating += new CancelEventHandler(ErrorHandler);
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // The user-store branch mirrors the database one but attaches no
                            // ErrorHandler, since no key here is looked up in the nullability map.
                            switch (control.Key[0].ToString() + control.Key[1].ToString() + control.Key[2].ToString())
                            {
                                case "txt":
                                    value = configurationUSR[controlType];
                                    TextEdit txtParsed = (panel.Controls.Find(controlValue, true)[0]) as TextEdit;
                                    txtParsed.Text = value;
                                    txtParsed.Properties.MaxLength = maxControlLength;

                                    if (txtParsed.Properties.Mask.MaskType == DevExpress.XtraEditors.Mask.MaskType.Numeric)
                                    {
                                        txtParsed.Spin += DisableSpinEvent;
                                    }
                                    break;
                                case "bxt":
                                    value = configurationUSR[controlType];
                                    ButtonEdit bxtParsed = (panel.Controls.Find(controlValue, true)[0]) as ButtonEdit;
                                    bxtParsed.Text = value;

                                    if (bxtParsed.Properties.Mask.MaskType == DevExpress.XtraEditors.Mask.MaskType.Numeric)
                                    {
                                        bxtParsed.Spin += DisableSpinEvent;
                                    }
                                    break;
                                case "chk":
                                    value = configurationUSR[controlType];
                                    CheckEdit chkParsed = (panel.Controls.Find(controlValue, true)[0]) as CheckEdit;

                                    // Unlike the database side, an empty value is not handled
                                    // here: Convert.ToInt32 needs a number, and non-zero means
                                    // checked.
                                    chkParsed.Checked = (Convert.ToInt32(value) == 0) ? false : true;
                                    break;
                                case "dte":
                                    value = configurationUSR[controlType];
                                    DateEdit dteParsed = (panel.Controls.Find(controlValue, true)[0]) as DateEdit;

                                    // Same day-count conversion as the database branch, relative
                                    // to 1 January 1753.
                                    var tempValue = !string.IsNullOrEmpty(value) ? string.Format("{0:d}", GetDate(Convert.ToInt32(value))) : value;

                                    if (!string.IsNullOrEmpty(tempValue))
                                    {
                                        dteParsed.EditValue = Convert.ToDateTime(tempValue);
                                    }
                                    else
                                    {
                                        dteParsed.EditValue = null;
                                    }
                                    break;
                                case "cbo":
                                    value = configurationUSR[controlType];
                                    ComboBoxEdit cboParsed = (panel.Controls.Find(controlValue, true)[0]) as ComboBoxEdit;
                                    cboParsed.Properties.MouseWheel += new MouseEventHandler(DisableScrolling);


                                    // Same rule as the database branch: a missing value is added
                                    // unless the name contains "Bank".
                                    if (!cboParsed.Properties.Items.Contains(value) && !control.Key.Contains("Bank"))
                                    {
                                        cboParsed.Properties.Items.Add(value);
                                        cboParsed.SelectedItem = value;
                                    }
                                    else
                                    {
                                        cboParsed.SelectedItem = value;
                                    }

                                    break;
                                case "lok":
                                    value = configurationUSR[controlType];
                                    LookUpEdit lokParsedUser = (panel.Controls.Find(controlValue, true)[0]) as LookUpEdit;
                                    lokParsedUser.Properties.MouseWheel += new MouseEventHandler(DisableScrolling);

                                    // Same conversion as the database lookup case: "True"/"False"
                                    // become bools, other values ints, and empty gives 0.
                                    if (!string.IsNullOrEmpty(value))
                                    {
                                        if (value == "False" || value == "True")
                                        {
                                            lokParsedUser.EditValue = Convert.ToBoolean(string.IsNullOrEmpty(value.ToString()) ? null : value);
                                        }
                                        else
                                        {
                                            lokParsedUser.EditValue = Convert.ToInt32(string.IsNullOrEmpty(value.ToString()) ? null : value);
                                        }
                                    }
                                    else
                                    {
                                        lokParsedUser.EditValue = Convert.ToInt32(string.IsNullOrEmpty(value.ToString()) ? null : value);
                                    }
                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while filling a panel ends LoadData here, so later panels stay
                    // unfilled and SetDataIsLoaded is not called.
                    throw ex;
                }
            }
            // Tells the company panel that its values are in place, only after all panels loaded
            // without error.
            companyPanel.SetDataIsLoaded(true);
        }

        /// <summary>
        /// The DisableSpinEvent.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="SpinEventArgs"/>.</param>
        private void DisableSpinEvent(object sender, SpinEventArgs e)
        {
            (e).Handled = true;
        }

        /// <summary>
        /// The AddValuesToMainForm.
        /// </summary>
        private void AddValuesToMainForm()
        {
            // The header's data name and block date always come from the database store.
            txtDataName.Text = configurationDB["DataName"];

            // The block date is stored as days since 1 January 1753; "10" gives 11 January 1753,
            // formatted as a short date and parsed back.
            var tempValue = !string.IsNullOrEmpty(configurationDB["BlockDate"]) ? string.Format("{0:d}", GetDate(Convert.ToInt32(configurationDB["BlockDate"]))) : configurationDB["BlockDate"];

            if (!string.IsNullOrEmpty(tempValue))
            {
                dteBlockDate.EditValue = Convert.ToDateTime(tempValue);
            }
            else
            {
                dteBlockDate.EditValue = null;
            }

            // The stored skin is applied to the default look and feel right away.
            string val = configurationUSR["UserFormSkin"];
            defaultLookAndFeel1.LookAndFeel.SkinName = val;

            // Stored as "UVSkin" but shown in the combo as "LorlarexUV", matching the list built
            // in Shown.
            if(val == "UVSkin")
            {
                val = "LorlarexUV";
            }
            cboUserFormSkin.EditValue = val;
        }

        /// <summary>
        /// The GetDateDifference.
        /// </summary>
        /// <param name="dateTime1">The dateTime1<see cref="DateTime"/>.</param>
        /// <returns>The <see cref="int"/>.</returns>
        private int GetDateDifference(DateTime dateTime1)
        {
            // Inverse of GetDate: whole days from 1 January 1753, e.g. 1 February 1753 gives 31.
            // Dates before that give negative counts, and the time of day is dropped.
            var date2 = new DateTime(1753, 01, 01);
            // TimeSpan.Days keeps whole days only, so a time of 23:00 on 1 February 1753 still
            // gives 31.
            return (dateTime1 - date2).Days;
        }

        /// <summary>
        /// The GetDate.
        /// </summary>
        /// <param name="days">The days<see cref="int"/>.</param>
        /// <returns>The <see cref="DateTime"/>.</returns>
        private DateTime GetDate(int days)
        {
            // Turns a stored day count back into a date, e.g. 0 gives 1 January 1753 and 365 gives
            // 1 January 1754.
            var date1 = new DateTime(1753, 01, 01);
            return date1.AddDays(days);
        }

        /// <summary>
        /// The UpdateData.
        /// </summary>
        private void UpdateData()
        {
            // Both dirty lists are cleared before any value is written back from the form.
            configurationDB.ClearDirtyList();
            configurationUSR.ClearDirtyList();
            // Header values are written first, then every panel's control values.
            UpdateMainFormValues();

            foreach (UserControl panel in panels)
            {
                UpdateValues(panel);
            }

            // Only admins save the database store. If UpdateConfiguration returns false, the user
            // is asked whether to overwrite another user's changes, and only Yes runs the override
            // save; when the first save succeeds no prompt appears.
            if (DbSession.IsAdmin && !configurationDB.UpdateConfiguration()
                      && LorlarexMessageBox.Show("Konfigurāciju ir izmainījis cits lietotājs. Vai vēlaties aizstāt cita lietotāja ievadīto konfigurāciju ar savu?",
                                              LorlarexMessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                configurationDB.UpdateConfigurationOverride();
            }

            // The user store is saved for every user, admin or not.
            configurationUSR.UpdateConfiguration();

            // The salary and warehouse panels save their own data after both stores have been
            // written.
            salaryPanel.UpdateNonTaxableMin();
            warehousePanel.ItemReservationDataUpdate();

            // Block-date refresh and grid tables are written only for admins, matching the
            // read-only header fields for others.
            if (DbSession.IsAdmin)
            {
                BlockDateDataUpdate();
                UpdateGrids();
            }
            // The form closes after saving, whatever the override prompt answer was.
            Close();
        }

        /// <summary>
        /// The UpdateMainFormValues.
        /// </summary>
        private void UpdateMainFormValues()
        {
            // Written into the database store even for non-admins, but only admins save that store
            // in UpdateData.
            configurationDB["DataName"] = txtDataName.Text;
            // A cleared date is stored as an empty string, otherwise as a day count, e.g. 1
            // February 1753 becomes "31".
            configurationDB["BlockDate"] = dteBlockDate.EditValue != null ? GetDateDifference(Convert.ToDateTime(dteBlockDate.EditValue)).ToString() : "";

            // The edit value is compared as an object with the literal "LorlarexUV", the entry
            // added in Shown and set in Load and AddValuesToMainForm, and "UVSkin" is stored in
            // its place.
            if ((object)cboUserFormSkin.EditValue == "LorlarexUV")
            {
                configurationUSR["UserFormSkin"] = "UVSkin";
            }
            else
            {
                // Any other entry is stored under its own skin name.
                configurationUSR["UserFormSkin"] = cboUserFormSkin.EditValue.ToString();
            }
        }

        /// <summary>
        /// The UpdateGrids.
        /// </summary>
        private void UpdateGrids()
        {
            // Admin-only table saves, two from the salary panel and two from the company panel.
            salaryPanel.UpdateIncomeTable();
            salaryPanel.UpdateVsaoiTable();
            companyPanel.UpdateVatTable();
            companyPanel.UpdateNaceTable();
        }

        /// <summary>
        /// The UpdateValues.
        /// </summary>
        /// <param name="panel">The panel<see cref="UserControl"/>.</param>
        private void UpdateValues(UserControl panel)
        {
            //This checks if control property contains a tag "txt" or any of the aforementioned ones in case it has a need to be updated.
            //Then sends the control's name for processing. There we receive the control's text and assign it to appropriate set variable.

            controlList = new Dictionary<string, string>();
            // The values written back are those captured in this snapshot of the panel's controls,
            // not read from the controls again.
            AddControlsToDictionary(panel, controlList);

            // Routing mirrors LoadData: the prefix picks the conversion, the rest of the name is
            // the key, and a name containing "User" picks the user store.
            foreach (var control in controlList)
            {
                if (!control.Key.Contains("User"))
                {
                    switch (control.Key[0].ToString() + control.Key[1].ToString() + control.Key[2].ToString())
                    {
                        // A checked box is saved as "-1" and an unchecked one as "0"; LoadData
                        // treats any non-zero as checked.
                        case "chk":
                            //sending control's key, to find the same key in database  e.g. Database.Bank1.Account = this.chkBank1Account.Text
                            configurationDB[control.Key.Substring(3, (control.Key.Length - 3))] = control.Value == "True" ? "-1" : "0";
                            break;
                        case "txt":
                            //sending control's key, to find the same key in database  e.g. Database.Bank1.Account = this.chkBank1Account.Text
                            configurationDB[control.Key.Substring(3, (control.Key.Length - 3))] = control.Value;
                            break;
                        case "bxt":
                            // Button, combo and lookup values are saved as the text collected by
                            // AddControlsToDictionary, so an empty editor is saved as an empty
                            // string.
                            configurationDB[control.Key.Substring(3, (control.Key.Length - 3))] = control.Value;
                            break;
                        case "cbo":
                            configurationDB[control.Key.Substring(3, (control.Key.Length - 3))] = control.Value;
                            break;
                        case "lok":
                            configurationDB[control.Key.Substring(3, (control.Key.Length - 3))] = control.Value;
                            break;
                        case "dte":
                            // The snapshot holds the date as text from EditValue.ToString(); it is
                            // parsed back and saved as a day count, and an empty value is saved as
                            // empty.
                            configurationDB[control.Key.Substring(3, (control.Key.Length - 3))] = !string.IsNullOrEmpty(control.Value) ? GetDateDifference(Convert.ToDateTime(control.Value)).ToString() : control.Value;
                            break;
                    }
                }
                else
                {
                    // Same conversions as the database branch, written to the user store.
                    switch (control.Key[0].ToString() + control.Key[1].ToString() + control.Key[2].ToString())
                    {
                        case "chk":
                            //sending control's key, to find the same key in database  e.g. Database.Bank1.Account = this.chkBank1Account.Text
                            configurationUSR[control.Key.Substring(3, (control.Key.Length - 3))] = control.Value == "True" ? "-1" : "0";
                            break;
                        case "txt":
                            //sending control's key, to find the same key in database  e.g. Database.Bank1.Account = this.chkBank1Account.Text
                            configurationUSR[control.Key.Substring(3, (control.Key.Length - 3))] = control.Value;
                            break;
                        case "bxt":
                            configurationUSR[control.Key.Substring(3, (control.Key.Length - 3))] = control.Value;
                            break;
                        case "cbo":
                            configurationUSR[control.Key.Substring(3, (control.Key.Length - 3))] = control.Value;
                            break;
                        case "lok":
                            configurationUSR[control.Key.Substring(3, (control.Key.Length - 3))] = control.Value;
                            break;
                        case "dte":
                            configurationUSR[control.Key.Substring(3, (control.Key.Length - 3))] = !string.IsNullOrEmpty(control.Value) ? GetDateDifference(Convert.ToDateTime(control.Value)).ToString() : control.Value;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The SetControlsFont.
        /// </summary>
        private void SetControlsFont()
        {
            // Walks every panel's collected controls and sets a Tahoma 9.75 point font by name
            // prefix.
            foreach (var panel in panels)
            {
                controlList = new Dictionary<string, string>();
                AddControlsToDictionary(panel, controlList);

                foreach (var control in controlList)
                {
                    // Only controls that AddControlsToDictionary collected can get a font here,
                    // since it walks the same dictionary.
                    switch (control.Key[0].ToString() + control.Key[1].ToString() + control.Key[2].ToString())
                    {
                        case "chk":
                            (panel.Controls.Find(control.Key, true)[0] as CheckEdit).Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(186)));
                            break;
                        case "grp":
                            (panel.Controls.Find(control.Key, true)[0] as GroupBox).Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(186)));
                            break;
                        case "label":
                            (panel.Controls.Find(control.Key, true)[0] as Label).Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(186)));
                            break;

                        case "lbl":
                            (panel.Controls.Find(control.Key, true)[0] as Label).Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(186)));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The DisableScrolling.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="MouseEventArgs"/>.</param>
        private void DisableScrolling(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Gets the CreateParams
        /// </summary>
        protected override CreateParams CreateParams
        {
            // Adds a window class style when the form's window is created.
            get
            {
                CreateParams cp = base.CreateParams;
                // 0x200 is the Win32 class style CS_NOCLOSE, which disables the title-bar close
                // button, so closing goes through the form's own Close calls.
                cp.ClassStyle |= CP_NOCLOSE_BUTTON;
                return cp;
            }
        }


        /// <summary>
        /// The AddControlsToDictionary.
        /// </summary>
        /// <param name="control">The control<see cref="Control"/>.</param>
        /// <param name="list">The list<see cref="Dictionary{string, string}"/>.</param>
        public void AddControlsToDictionary(Control control, Dictionary<string, string> list)
        {
            // Matches the runtime type's exact name, so subclasses of these editors are not
            // collected even though they derive from them.
            switch (control.GetType().Name)
            {
                case "TextEdit":
                    // Text, button and check editors are added without a duplicate check, so two
                    // such controls with the same name in one panel make Add throw.
                    list.Add(control.Name, control.Text.ToString());
                    break;
                case "ButtonEdit":
                    list.Add(control.Name, control.Text.ToString());
                    break;
                case "CheckEdit":
                    CheckEdit chk = control as CheckEdit;
                    // Stored as "True" or "False", which UpdateValues turns into "-1" or "0".
                    list.Add(chk.Name, chk.Checked.ToString());
                    break;
                case "ComboBoxEdit":
                    {
                        ComboBoxEdit cbo = control as ComboBoxEdit;
                        // Combo, date and lookup editors keep the first control with a given name
                        // and skip later ones.
                        if (!list.ContainsKey(cbo.Name))
                            list.Add(cbo.Name, cbo.EditValue != null ? cbo.EditValue.ToString() : "");
                    }
                    break;
                case "DateEdit":
                    {
                        DateEdit dte = control as DateEdit;
                        if (!list.ContainsKey(dte.Name))
                            list.Add(dte.Name, dte.EditValue != null ? dte.EditValue.ToString() : "");
                    }
                    break;
                case "LookUpEdit":
                    {
                        LookUpEdit lok = control as LookUpEdit;
                        if (!list.ContainsKey(lok.Name))
                            list.Add(lok.Name, lok.EditValue != null ? lok.EditValue.ToString() : "");
                    }
                    break;
            }

            // Recurses depth first through every child, so editors inside group boxes and nested
            // containers are collected.
            foreach (Control ctrl in control.Controls)
            {
                // Grid controls are skipped.
                if (ctrl.GetType().Name != "GridControl")
                {
                    // A grid control and its children are left out of the dictionary.
                    AddControlsToDictionary(ctrl, list);
                }
            }
        }

        /// <summary>
        /// The ErrorHandler.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="CancelEventArgs"/>.</param>
        private void ErrorHandler(object sender, CancelEventArgs e)
        {
            // Shared Validating handler; the sender must derive from BaseEdit or the cast throws.
            var editor = (DevExpress.XtraEditors.BaseEdit)sender;

            // Null and the empty string both count as empty; a whitespace-only value passes.
            if (editor.EditValue == null || string.Empty.Equals(editor.EditValue))
            {
                // Cancelling keeps focus in the empty field until it is filled.
                e.Cancel = true;
                dxErrorProvider1.SetError(editor, "Lūdzu, aizpildiet lauku!");
                editor.Focus();
            }
            else
            {
                // Clears the errors on every editor of the provider, not only this one.
                dxErrorProvider1.ClearErrors();
            }
        }

        /// <summary>
        /// The AddPanels.
        /// </summary>
        private void AddPanels()
        {
            // Every panel goes into pnlMain hidden; ChangePanel later makes one visible.
            foreach (var panel in panels)
            {
                panel.Visible = false;
                pnlMain.Controls.Add(panel);
                ((IBasePanel)panel).SetAdminPriviliges(DbSession.IsAdmin);
            }
        }

        /// <summary>
        /// The ChangePanel.
        /// </summary>
        /// <param name="control">The control<see cref="UserControl"/>.</param>
        private void ChangePanel(UserControl control)
        {
            // Hides every visible panel before showing the target, so exactly one panel is shown
            // at a time.
            foreach (var panel in panels)
            {
                if (panel.Visible)
                {
                    panel.Visible = false;
                }
            }
            // The target is shown even if it was already visible.
            control.Visible = true;
            control.Focus();
        }

        /// <summary>
        /// The navBarControl_SelectedLinkChanged.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventArgs"/>.</param>
        private void navBarControl_SelectedLinkChanged(object sender, DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventArgs e)
        {
            // The index is the selected link's position in navGroup, so it must stay in step with
            // the panels array order; e.g. index 4 is the connection link and gives
            // connectionPanel.
            int index = navGroup.SelectedLinkIndex;
            ChangePanel(panels[index]);
        }

        /// <summary>
        /// The getPropDef.
        /// </summary>
        public void getPropDef()
        {
            // Property template: {0} is the key and {1} the backing field, and the doubled braces
            // come out as literal braces.
            string s = "public string {0} {{ get {{ return {1}; }} set {{ if (value != {1}) AddToDictionary(\"{0}\", value); {1} = value == null ? \"\" : value; }} }}";

            List<string> liste = new List<string>();
            // Shows the template text in a message box first.
            LorlarexMessageBox.Show(s);
            // Only the finance panel's control names are collected.
            Loop(financePanel, liste);

            // Written to important.txt in the current working directory, replacing any earlier
            // file.
            using (StreamWriter writer = new StreamWriter("important.txt"))
            {
                foreach (string item in liste)
                {
                    // "txtBankName" gives the key "BankName" and the field "bankName": the prefix
                    // is dropped and the next letter lowered.
                    var itm = item.Substring(3, item.Length - 3);
                    var localVar = item[3].ToString().ToLower() + item.Substring(4, item.Length - 4);
                    writer.WriteLine("private string " + localVar + ";");
                    // Keys containing "User" are marked for the user store, others for the
                    // database store.
                    if (itm.Contains("User"))
                        writer.WriteLine("[DataId(0), IntendedFor(\"User\")]");
                    else
                        writer.WriteLine("[DataId(0), IntendedFor(\"Database\")]");

                    // Emits the property that uses the key and field names just built.
                    writer.WriteLine(string.Format(s, itm, localVar));
                    writer.WriteLine();
                }
            }
        }

        /// <summary>
        /// The Loop.
        /// </summary>
        /// <param name="control">The control<see cref="Control"/>.</param>
        /// <param name="list">The list<see cref="List{string}"/>.</param>
        public static void Loop(Control control, List<string> list)
        {
            // Collects names with the txt, cbo, chk or dte prefix; bxt and lok names are not
            // included.
            if (control.Name.StartsWith("txt") || control.Name.StartsWith("cbo") || control.Name.StartsWith("chk") || control.Name.StartsWith("dte"))
            {
                // Parents are added before their children, and grid controls are not skipped here.
                list.Add(control.Name);
            }
            foreach (Control ctrl in control.Controls)
                Loop(ctrl, list);
        }

        /// <summary>
        /// The BlockDateDataUpdate.
        /// </summary>
        public void BlockDateDataUpdate()
        {
            // Gets the database store's old-values instance and compares its block date with the
            // header's current value.
            dbOldValues = DatabaseValues.GetDatabaseOldValuesInstance();
            // When the two strings are equal nothing more is done.
            if (dbOldValues["BlockDate"] == (dteBlockDate.EditValue != null ? dteBlockDate.EditValue.ToString() : ""))
                return;
            var dbSession = DbSession.GetDbSession();
            // Otherwise the session's data-lock refresh is run.
            dbSession.DatabasePublicData_RefreshDataLock();
        }


        /// <summary>
        /// The comboBoxEdit1_SelectedIndexChanged.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Applies the chosen skin to the default look and feel as soon as the selection
            // changes; the choice is stored only when UpdateMainFormValues runs.
            if((object)cboUserFormSkin.EditValue == "LorlarexUV")
            {
                // The display name "LorlarexUV" stands for the registered skin "UVSkin".
                UserLookAndFeel.Default.SkinName = "UVSkin";
            }
            else
            {
                // Other entries are registered skin names and are applied as they are.
                UserLookAndFeel.Default.SkinName = cboUserFormSkin.EditValue.ToString();
            }
        }
    }
}
