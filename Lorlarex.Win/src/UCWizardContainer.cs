/*
 * Hosts a multi-step wizard inside a DevExpress user control. Run clears the step panel and, for
 * the IncomeTaxDiscountImport type, adds four step controls whose child index in pnlStepControl is
 * their page number, then builds one clickable title label per step in pnlStepTitle. Navigation
 * goes through stpIncomeTaxDiscountImportGoToPage, which hides the active step, shows the target
 * step, rebinds btnOK's Click to that step's submit method, and updates the button texts and title
 * labels. activeUserControl is the shared state that navigation, validation and state changes
 * read. Closing cancels busy background workers and, unless a step asks to stay, raises
 * WizardClosing and disposes the parent's children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using System.Reflection;
using DevExpress.XtraEditors.DXErrorProvider;
using Lorlarex.Data;

namespace Lorlarex.Win
{
    /// <summary>
    /// Special wizard container for all steps
    /// </summary>
    public class UCWizardContainer : DevExpress.XtraEditors.XtraUserControl
    {
        #region Variables
        internal Lorlarex.Data.DbSession ServiceConnection { get; set; }
        /// <summary>
        /// Read by MovePrevious, which ignores the Back action while this is Busy, and by MoveNext.
        /// </summary>
        internal AppStates AppState = AppStates.Idle;
        internal DataSet wizardData { get; set; }
        /// <summary>
        /// Fixed at construction; every switch on it (Run, MovePrevious, subtitleLinkClicked) picks
        /// the wizard-specific init and navigation code.
        /// </summary>
        private wizardType wizType;

        /// <summary>
        /// The step currently shown. Its child index in pnlStepControl is the current page number,
        /// which is why each step is inserted at a fixed index.
        /// </summary>
        private object activeUserControl;
        /// <summary>
        /// Out target for TryGetValue in prepareEnvironment; after that call it holds the last
        /// looked-up value, or null if the key was missing.
        /// </summary>
        private string[] bridge;

        /// <summary>
        /// Wizard type list
        /// </summary>
        public enum wizardType
        {
            /// <summary>
            /// The only member, and the only case each switch in this class handles.
            /// </summary>
            IncomeTaxDiscountImport
        }

        /// <summary>
        /// Maps a key to a string array: "InfoText" is read for lblInfo, and the combo box handlers
        /// write "SelectedServer" and "SelectedDatabase" as one-element arrays.
        /// </summary>
        public Dictionary<string, string[]> dictLabelValues = new Dictionary<string, string[]>();
        public string lblButtonBack = "Atpakaļ";
        /// <summary>
        /// Defaults only; initIncomeTaxDiscountImport overwrites this and lblButtonOK before
        /// prepareEnvironment copies them onto the buttons.
        /// </summary>
        public string lblButtonNext = "Pieslēgties";
        public string lblButtonOK = "Veidot";
        public string lblLinkCancel = "Aizvērt";
        public bool administrator = true;
        /// <summary>
        /// Holds the designer placeholder labels. prepareEnvironment later removes them from
        /// pnlStepTitle, but this list keeps its references.
        /// </summary>
        private List<LabelControl> stepList = new List<LabelControl>();

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl pnlStepControl;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.LabelControl lblInfo;
        internal DevExpress.XtraEditors.HyperLinkEdit lnkCancel;
        internal DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        internal DevExpress.XtraEditors.SimpleButton btnOK;
        internal DevExpress.XtraEditors.SimpleButton btnBack;
        private System.Windows.Forms.Panel pnlControls;
        private System.Windows.Forms.Panel pnlHeader;
        private DevExpress.XtraEditors.PanelControl pnlStepTitle;
        /// <summary>
        /// Designer placeholders, added lblStep8 first and lblStep1 last so lblStep1 docks
        /// leftmost. They are hidden and replaced by generated labels in prepareEnvironment.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblStep8;
        private DevExpress.XtraEditors.LabelControl lblStep7;
        private DevExpress.XtraEditors.LabelControl lblStep6;
        private DevExpress.XtraEditors.LabelControl lblStep5;
        private DevExpress.XtraEditors.LabelControl lblStep4;
        private DevExpress.XtraEditors.LabelControl lblStep3;
        private DevExpress.XtraEditors.LabelControl lblStep2;
        private DevExpress.XtraEditors.LabelControl lblStep1;
        #endregion

        /// <summary>
        /// The constructor only builds the layout and hooks the cancel-link hover handlers. No
        /// steps exist until Run is called.
        /// </summary>
        internal UCWizardContainer(wizardType wizardType)
        {
            this.InitializeComponent();
            this.wizType = wizardType;

            // fill stepList with steps
            foreach (LabelControl lblStep in pnlStepTitle.Controls)
            {
                // Enumeration follows the collection order, so lblStep8 comes first and lblStep1
                // last.
                this.stepList.Add(lblStep);
            }

            // events
            this.lnkCancel.MouseEnter += new EventHandler(this.enableLinkHover);
            // Restores the colour the designer gives lnkCancel when the pointer leaves.
            this.lnkCancel.MouseLeave += new EventHandler(this.disableLinkHoverGreen);
        }

        /// <summary>
        /// Load wizard steps;
        /// </summary>
        public void Run()
        {
            // Clears any steps left from an earlier Run, so that each Run starts with exactly the
            // new step controls in pnlStepControl.
            this.disposeControls(this.pnlStepControl);
            switch (this.wizType)
            {
                case wizardType.IncomeTaxDiscountImport:
                    this.initIncomeTaxDiscountImport();
                    break;
            }
        }

        #region STEPS

        #region InitWizard
        /// <summary>
        /// Adds the four steps, each with Dock Fill, so they overlap. The lowest child index is
        /// frontmost, so the step at index 0 is the one seen even though all four are Visible.
        /// </summary>
        private void initIncomeTaxDiscountImport()
        {
            Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep1 stpTaxImport1 = new Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep1();
            stpTaxImport1.Wizard = this;
            stpTaxImport1.Visible = true;
            stpTaxImport1.Dock = DockStyle.Fill;
            this.pnlStepControl.Controls.Add(stpTaxImport1);
            // Pins the step to index 0. Page numbers used by goToPage, MovePrevious and the
            // subtitle labels are these child indexes.
            this.pnlStepControl.Controls.SetChildIndex(stpTaxImport1, 0);

            Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep2 stpTaxImport2 = new Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep2();
            stpTaxImport2.Wizard = this;
            stpTaxImport2.Visible = true;
            stpTaxImport2.Dock = DockStyle.Fill;
            this.pnlStepControl.Controls.Add(stpTaxImport2);
            this.pnlStepControl.Controls.SetChildIndex(stpTaxImport2, 1);

            Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep3 stpTaxImport3 = new Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep3();
            stpTaxImport3.Wizard = this;
            stpTaxImport3.Visible = true;
            stpTaxImport3.Dock = DockStyle.Fill;
            this.pnlStepControl.Controls.Add(stpTaxImport3);
            this.pnlStepControl.Controls.SetChildIndex(stpTaxImport3, 2);

            Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep4 stpTaxImport4 = new Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep4();
            stpTaxImport4.Wizard = this;
            stpTaxImport4.Visible = true;
            stpTaxImport4.Dock = DockStyle.Fill;
            this.pnlStepControl.Controls.Add(stpTaxImport4);
            this.pnlStepControl.Controls.SetChildIndex(stpTaxImport4, 3);

            // The button labels are set before prepareEnvironment because that method copies
            // lblButtonNext onto btnOK. activeUserControl must be assigned before it too, because
            // recreateSubtitleLinks looks up its child index.
            this.lblTitle.Text = stpTaxImport1.title;
            this.lblButtonOK = "Importēt";
            this.lblButtonNext = "Tālāk";
            this.activeUserControl = stpTaxImport1;
            this.prepareEnvironment(stpTaxImport1.subtitle);
            stpTaxImport1.init();
            // Removes every Click handler already on btnOK, so that after this line step 1's
            // submit is the only one that runs.
            this.RemoveClickEvent(this.btnOK);
            this.btnOK.Click += new EventHandler(this.stpTaxImport1Submit);
        }
        #region Step 1
        private void stpTaxImport1Submit(object sender, EventArgs e)
        {
            // Expects the active step to be step 1; goToPage attaches this handler only in that
            // case.
            Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep1 uc = this.activeUserControl as Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep1;
            // Clears marks from the previous attempt, so checkErrors only shows markers for fields
            // that are still empty.
            this.dxErrorProvider.ClearErrors();
            uc.submit();
        }
        #endregion
        #region Step 2
        private void stpTaxImport2Submit(object sender, EventArgs e)
        {
            Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep2 uc = this.activeUserControl as Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep2;
            this.dxErrorProvider.ClearErrors();
            uc.submit();
        }
        #endregion
        #region Step 3
        private void stpTaxImport3Submit(object sender, EventArgs e)
        {
            Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep3 uc = this.activeUserControl as Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep3;
            this.dxErrorProvider.ClearErrors();
            uc.submit();
        }
        #endregion
        #region Step 4
        private void stpTaxImport4Submit(object sender, EventArgs e)
        {
            Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep4 uc = this.activeUserControl as Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep4;
            this.dxErrorProvider.ClearErrors();
            uc.submit();
        }
        #endregion
        #endregion

        #region goToPage
        /// <summary>
        /// Display correct page by index
        /// </summary>
        /// <param name="page"></param>
        public void stpIncomeTaxDiscountImportGoToPage(int page)
        {
            // Clears btnOK's Click handler before the switch attaches the target step's submit
            // handler, so exactly one step receives the click. The current step is hidden before
            // the next one is shown.
            this.RemoveClickEvent(this.btnOK);
            (this.activeUserControl as Control).Hide();
            switch (page)
            {
                case 0:
                    // Step 1 is shown and focused before init; the later steps run init before
                    // Show.
                    Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep1 uc1 = this.pnlStepControl.Controls[page] as Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep1;
                    uc1.Show();
                    uc1.txtXmlFilePath.Focus();
                    uc1.init();
                    this.activeUserControl = uc1;
                    this.btnOK.Click += new EventHandler(this.stpTaxImport1Submit);
                    break;
                case 1:
                    Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep2 uc2 = this.pnlStepControl.Controls[page] as Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep2;
                    uc2.init();
                    uc2.Show();
                    this.activeUserControl = uc2;
                    this.btnOK.Click += new EventHandler(this.stpTaxImport2Submit);
                    break;
                case 2:
                    Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep3 uc3 = this.pnlStepControl.Controls[page] as Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep3;
                    uc3.init();
                    uc3.Show();
                    this.activeUserControl = uc3;
                    this.btnOK.Click += new EventHandler(this.stpTaxImport3Submit);
                    break;
                case 3:
                    Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep4 uc4 = this.pnlStepControl.Controls[page] as Lorlarex.Win.Forms.IncomeTaxDiscountImport.UCIncomeTaxDiscountImportStep4;
                    uc4.init();
                    uc4.Show();
                    this.activeUserControl = uc4;
                    this.btnOK.Click += new EventHandler(this.stpTaxImport4Submit);
                    break;
            }

            /* Set visibility for OK and Back buttons */
            if (page == 0)
            {
                this.btnBack.Visible = false;
                this.btnOK.Text = this.lblButtonNext;

            }
            else if (page == this.pnlStepControl.Controls.Count - 1 - 1)
            {
                this.btnOK.Text = this.lblButtonOK;
                this.btnBack.Visible = true;
            }
            else if (page == this.pnlStepControl.Controls.Count - 1)
            {
                this.btnOK.Visible = false;
                this.btnBack.Visible = false;
            }
            else
            {
                this.btnOK.Text = this.lblButtonNext;
                this.btnBack.Visible = true;
            }

            // Enables the title labels of pages before this one as links and greys out the rest.
            this.recreateSubtitleLinks(page);
        }
        #endregion
        #endregion

        #region private methods

        #region dispose panel controls
        /// <summary>
        /// Dispose pnlStepControl content
        /// </summary>
        /// <param name="parentControl"></param>
        private void disposeControls(Control parentControl)
        {
            // Counts down because disposing a child removes it from its parent's Controls
            // collection, which would shift the indexes of later items in a forward loop.
            for (int i = parentControl.Controls.Count - 1; i >= 0; i--)
            {
                parentControl.Controls[i].Dispose();
            }
        }
        #endregion

        #region prepareEnvironment
        /// <summary>
        /// Prepare wizard environment
        /// LabelNames in Dictionary
        /// </summary>
        /// <param name="stepTitle">step name list</param>
        private void prepareEnvironment(string[] stepTitle)
        {
            /* Initial value */
            this.lblInfo.Text = this.dictLabelValues.TryGetValue("InfoText", out this.bridge) ? this.bridge[0] : "";
            this.btnOK.Text = this.lblButtonNext;
            this.btnBack.Text = this.lblButtonBack;
            this.lnkCancel.Text = this.lblLinkCancel;

            /* Create subtitles - press to go back to any of them. */
            this.pnlStepTitle.Controls.Clear();
            // Adds titles in reverse. With Dock Left, the control added last docks first, so
            // stepTitle[0] ends up leftmost. For four titles, label index 0 holds stepTitle[3] and
            // index 3 holds stepTitle[0]; recreateSubtitleLinks and subtitleLinkClicked rely on
            // this reversed mapping.
            for (int i = stepTitle.Length - 1; i >= 0; i--)
            {
                LabelControl subtitle = new LabelControl();
                subtitle.Name = "lblSubtitle" + i.ToString();
                subtitle.Text = stepTitle[i];
                subtitle.Dock = DockStyle.Left;
                subtitle.ForeColor = Color.Silver;
                subtitle.Cursor = Cursors.Hand;
                subtitle.AutoSizeInLayoutControl = true;
                // Set before EnabledChanged is hooked, so the Silver colour above is applied
                // directly and no handler runs.
                subtitle.Enabled = false;
                subtitle.Font = new Font(this.lblTitle.Font.FontFamily, 10);
                // The first step gets the wider left padding, matching the designer's lblStep1.
                if (i == 0)
                    subtitle.Padding = new Padding(15, 0, 0, 0);
                else
                    subtitle.Padding = new Padding(10, 0, 0, 0);

                //events
                subtitle.MouseEnter += new EventHandler(this.enableSubtitleHover);
                subtitle.MouseLeave += new EventHandler(this.disableSubtitleHoverGreen);
                subtitle.EnabledChanged += new EventHandler(this.SubtitleEnabledChanged);
                subtitle.Click += new EventHandler(this.subtitleLinkClicked);

                this.pnlStepTitle.Controls.Add(subtitle);
            }

            /* Initiate back button. */
            this.btnBack.Click -= new EventHandler(btnBack_Click);
            this.btnBack.Click += new EventHandler(btnBack_Click);

            /* Pressing enter ~= pressing ok button */
            bindEnterClick(this.pnlStepControl);

            /* create links to all pages */
            this.recreateSubtitleLinks(this.pnlStepControl.Controls.GetChildIndex(this.activeUserControl as Control, false));

            this.btnBack.Visible = false;
        }

        /// <summary>
        /// Give enter-pressed-event to all TextEdit and ComboBoxEdit controls
        /// </summary>
        /// <param name="parentControl"></param>
        private void bindEnterClick(Control parentControl)
        {
            foreach (Control control in parentControl.Controls)
            {
                // Compares the exact runtime type name, so subclasses of TextEdit or ComboBoxEdit
                // do not get the Enter handler, unlike checkErrors, which uses is.
                if (control.GetType().ToString() == "DevExpress.XtraEditors.TextEdit"
                    || control.GetType().ToString() == "DevExpress.XtraEditors.ComboBoxEdit")
                {
                    control.KeyPress += new KeyPressEventHandler(this.enterPressedSubmit);
                }
                // Recurses into every child regardless of type, so editors nested in panels inside
                // a step are reached too.
                this.bindEnterClick(control);
            }
        }

        /// <summary>
        /// Event handler for enter-pressed-event;
        /// Controls are binded with this event by $this.bindEnterClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void enterPressedSubmit(object sender, KeyPressEventArgs e)
        {
            // Enter arrives in KeyPress as a carriage return. Focus moves to btnOK, then
            // btnOK_Click_Next is called directly; btnOK.Click is not raised, so the step submit
            // handler attached by goToPage does not run here.
            if (e.KeyChar == '\r')
            {
                this.btnOK.Select();
                this.btnOK_Click_Next(null, null);
            }
        }

        /// <summary>
        /// Checks for errors for all visible controls with Text, 
        /// Tag Name of "Valid" = valid/invalid value
        /// </summary>
        /// <param name="parentControl"></param>
        /// <returns></returns>
        internal bool checkErrors(Control parentControl)
        {
            bool result = false;
            foreach (Control control in parentControl.Controls)
            {
                // Defaults that stand when the reads below fail. A null Tag makes ToString throw
                // after Text is already read, leaving controlTag empty.
                string controlValue = "";
                string controlTag = "";
                try
                {
                    controlValue = control.Text;
                    controlTag = control.Tag.ToString();
                }
                catch { }
                // An editor is flagged only if it is enabled, visible, blank after trimming, and
                // its Tag does not contain "Valid" (a case-sensitive substring check). The result
                // is not short-circuited, so every empty field in the tree gets a marker.
                if ((control is TextEdit
                    || control is ComboBoxEdit)
                    && control.Enabled && control.Visible
                    && controlValue.Trim() == ""
                    && !controlTag.Contains("Valid"))
                {
                    this.dxErrorProvider.SetError(control, "Lūdzu norādiet vērtību");
                    result = true;
                }

                // Descends only into visible, enabled containers, so a hidden or disabled panel
                // exempts its whole subtree.
                if (control.Visible && control.Enabled && this.checkErrors(control))
                {
                    result = true;
                }
            }
            return result;
        }
        #endregion

        #region Apperance-s
        private void linkApperance(LabelControl stepLabel)
        {
            stepLabel.Appearance.ForeColor = Color.DarkBlue;
            // The Font(Font, FontStyle) constructor replaces the whole style, so any bold or
            // italic on the label is dropped.
            stepLabel.Font = new Font(stepLabel.Font, FontStyle.Underline);
            stepLabel.Cursor = Cursors.Hand;
        }

        private void activeApperance(LabelControl stepLabel)
        {
            stepLabel.Appearance.ForeColor = Color.Black;
            stepLabel.Font = new Font(stepLabel.Font, FontStyle.Regular);
            stepLabel.Cursor = Cursors.Arrow;
        }

        private void disabledApperance(LabelControl stepLabel)
        {
            stepLabel.Appearance.ForeColor = Color.Black;
            stepLabel.Font = new Font(stepLabel.Font, FontStyle.Regular);
            stepLabel.Cursor = Cursors.Arrow;
            // On a generated subtitle this raises SubtitleEnabledChanged, which then sets the
            // colour again.
            stepLabel.Enabled = false;
        }
        #endregion
        #region dropdown item change store
        /// <summary>
        /// If ComboBox changed - store its selectedItemIndex
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void storeSelectedServerName(object sender, EventArgs e)
        {
            ComboBoxEdit cbx = sender as ComboBoxEdit;
            int selectedIndex = cbx.SelectedIndex;
            // Uses Remove followed by Add, so an empty combo box leaves no "SelectedServer" entry
            // at all instead of an empty one.
            if (this.dictLabelValues.ContainsKey("SelectedServer"))
            {
                this.dictLabelValues.Remove("SelectedServer");
            }
            // A selected list item wins; text typed without a match in the list (SelectedIndex -1)
            // is stored as typed.
            if (selectedIndex != -1)
            {
                this.dictLabelValues.Add("SelectedServer", new string[] { cbx.Properties.Items[selectedIndex].ToString() });
            }
            else if (!string.IsNullOrEmpty(cbx.Text))
            {
                this.dictLabelValues.Add("SelectedServer", new string[] { cbx.Text });
            }

        }
        /// <summary>
        /// If ComboBox changed - store its selectedItemIndex
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void storeSelectedDatabaseName(object sender, EventArgs e)
        {
            ComboBoxEdit cbx = sender as ComboBoxEdit;
            int selectedIndex = cbx.SelectedIndex;
            // Same rules as storeSelectedServerName, under the "SelectedDatabase" key.
            if (this.dictLabelValues.ContainsKey("SelectedDatabase"))
            {
                this.dictLabelValues.Remove("SelectedDatabase");
            }
            if (selectedIndex != -1)
            {
                this.dictLabelValues.Add("SelectedDatabase", new string[] { cbx.Properties.Items[selectedIndex].ToString() });
            }
            else if (!string.IsNullOrEmpty(cbx.Text))
            {
                this.dictLabelValues.Add("SelectedDatabase", new string[] { cbx.Text });
            }
        }
        #endregion

        #region Navigation
        /// <summary>
        /// Back button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.MovePrevious();
        }

        /// <summary>
        /// Back button action;
        /// </summary>
        public void MovePrevious()
        {
            if (this.AppState == AppStates.Busy) return;

            if (this.activeUserControl != null)
            {
                // The active step's child index is the current page, so the target page is that
                // index minus one. On page 0, goToPage hides the Back button.
                int currentPageIndex = this.pnlStepControl.Controls.GetChildIndex(this.activeUserControl as Control);
                switch (this.wizType)
                {
                    case wizardType.IncomeTaxDiscountImport:
                        this.stpIncomeTaxDiscountImportGoToPage(currentPageIndex - 1);
                        break;
                }
            }
        }

        public void MoveNext()
        {
            switch (this.AppState)
            {
                case AppStates.Idle:
                    break;
            }
        }

        /// <summary>
        /// Next button action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click_Next(object sender, EventArgs e)
        {
            this.MoveNext();
        }

        #endregion
        #region Other
        /// <summary>
        /// Wizard AppState
        /// </summary>
        /// <param name="state"></param>
        internal void SetAppState(AppStates state)
        {
            // Only the two buttons are toggled here. lnkCancel stays enabled so a busy step can
            // still be cancelled.
            switch (state)
            {
                case AppStates.Idle:
                    this.btnOK.Enabled = true;
                    this.btnBack.Enabled = true;
                    break;
                case AppStates.Busy:
                    this.btnOK.Enabled = false;
                    this.btnBack.Enabled = false;
                    break;
            }
            if (activeUserControl != null)
            {
                ((UCBaseWizardStep)activeUserControl).SetAppState(state);
            }
        }

        /// <summary>
        /// Update the step link of the active page
        /// </summary>
        /// <param name="activeIndex">Index of active page container</param>
        private void recreateSubtitleLinks(int activeIndex)
        {
            // -1 comes from GetChildIndex when the active step is not found, and no label is
            // changed then.
            if (activeIndex == -1) return;

            bool toggle = false;
            // Loops over the step count but indexes the title labels, so there must be at least as
            // many subtitles as steps. Example with four steps and activeIndex 1: labels 0 to 2
            // are disabled, the match is at i=2, and label 3 (step 1) is enabled.
            for (int i = 0; i < this.pnlStepControl.Controls.Count; i++)
            {
                // toggle is still false up to and including the only match, so the labels of
                // later steps and the active step's label are disabled. Labels of earlier steps
                // are enabled.
                this.pnlStepTitle.Controls[i].Enabled = toggle;
                if (activeIndex == this.pnlStepControl.Controls.Count - i - 1)
                {
                    // Disabling raises SubtitleEnabledChanged, which paints it Silver. The
                    // grey colour is assigned after that so it wins.
                    toggle = true;
                    this.pnlStepTitle.Controls[i].ForeColor = Color.FromArgb(77, 77, 77);
                }
            }
        }
        /// <summary>
        /// Pings all databases and database server for availability
        /// </summary>
        /// <returns></returns>
        private bool validateConnections()
        {
            // Returns true for every wizard type.
            switch (this.wizType)
            {
                default:
                    break;
            }
            return true;
        }
        /// <summary>
        /// Close the wizard
        /// </summary>
        internal void CancelWizard()
        {
            // Passing nulls is possible because the handler reads neither argument.
            this.lnkCancel_OpenLink(null, null);

        }
        /// <summary>
        /// Close wizard and perform actions;
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkCancel_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // Despite its name, true here keeps the wizard open: it is set when a busy step
            // reports OnAsyncCancelStayInWizard.
            bool closeAnyway = false;
            foreach (Object uc in this.pnlStepControl.Controls)
            {
                if (uc is UCBaseWizardStep)
                {
                    UCBaseWizardStep c = (UCBaseWizardStep)uc;
                    // Only workers that are running and accept cancellation are asked to stop;
                    // others keep running and do not block closing.
                    if (c.bgWorker != null && c.bgWorker.IsBusy && c.bgWorker.WorkerSupportsCancellation)
                    {
                        // Avoids asking for cancellation again if it is already pending.
                        if (c.bgWorker.CancellationPending == false)
                            c.bgWorker.CancelAsync();

                        if (c.OnAsyncCancelStayInWizard)
                            closeAnyway = true;

                    }
                }
            }

            if (closeAnyway == false)
            {
                // Subscribers are notified while the wizard still exists. After that, every child
                // of the parent, including this container, is disposed.
                this.OnWizardClosing(new EventArgs());
                this.disposeControls(this.Parent);
                this.SetAppState(AppStates.Idle);
            }
        }
        #endregion

        #endregion

        #region events
        private void enableLinkHover(object sender, System.EventArgs e)
        {
            (sender as HyperLinkEdit).ForeColor = Color.FromArgb(127, 24, 00);
            (sender as HyperLinkEdit).Font = new Font((sender as HyperLinkEdit).Font, FontStyle.Underline);
        }

        private void disableLinkHoverGreen(object sender, System.EventArgs e)
        {
            (sender as HyperLinkEdit).ForeColor = Color.FromArgb(27, 115, 60);
            (sender as HyperLinkEdit).Font = new Font((sender as HyperLinkEdit).Font, FontStyle.Regular);
        }

        private void enableSubtitleHover(object sender, System.EventArgs e)
        {
            // Colour changes only on enabled labels, so disabled ones keep their Silver or grey
            // colour; the underline is applied in both cases.
            if ((sender as LabelControl).Enabled)
                (sender as LabelControl).ForeColor = Color.FromArgb(127, 24, 00);
            (sender as LabelControl).Font = new Font((sender as LabelControl).Font, FontStyle.Underline);
        }

        private void disableSubtitleHoverGreen(object sender, System.EventArgs e)
        {
            if ((sender as LabelControl).Enabled)
                (sender as LabelControl).ForeColor = Color.FromArgb(27, 115, 60);
            (sender as LabelControl).Font = new Font((sender as LabelControl).Font, FontStyle.Regular);
        }

        private void SubtitleEnabledChanged(object sender, System.EventArgs e)
        {
            // Enabled labels get the same colour the designer gives lnkCancel; disabled labels
            // turn Silver. recreateSubtitleLinks relies on this running before it sets the grey
            // colour.
            if ((sender as LabelControl).Enabled)
                (sender as LabelControl).ForeColor = Color.FromArgb(27, 115, 60);
            else
                (sender as LabelControl).ForeColor = Color.Silver;
        }

        private void subtitleLinkClicked(object sender, System.EventArgs e)//go to subtitle
        {
            // Disabled labels receive no mouse input, so only labels of earlier steps reach this
            // handler.
            int subtitleIndex = (sender as LabelControl).Parent.Controls.GetChildIndex((sender as LabelControl));
            switch (this.wizType)
            {
                case wizardType.IncomeTaxDiscountImport:
                    // Reverses the index mapping from prepareEnvironment: with four labels, index
                    // 3 leads to page 0 and index 0 to page 3.
                    this.stpIncomeTaxDiscountImportGoToPage((sender as LabelControl).Parent.Controls.Count - 1 - subtitleIndex);
                    break;
            }
        }
        #endregion

        #region Helper event remover from button
        /// <summary>
        /// Remove next button method
        /// </summary>
        /// <param name="b"></param>
        private void RemoveClickEvent(SimpleButton b)
        {
            // This reads the private static key that Control uses to store Click handlers in its
            // Events list. SimpleButton inherits from Control, so the key applies to it as well.
            // Mono keeps the key in Control.ClickEvent where .NET Framework has Control.EventClick.
            FieldInfo f1 = typeof(Control).GetField("EventClick", BindingFlags.Static | BindingFlags.NonPublic) ?? typeof(Control).GetField("ClickEvent", BindingFlags.Static | BindingFlags.NonPublic);
            // The stored value is the combined delegate of all Click handlers, so removing it
            // detaches every handler at once. When none is attached, the value is null and the
            // list is left unchanged.
            object obj = f1.GetValue(b);
            PropertyInfo pi = b.GetType().GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
            EventHandlerList list = (EventHandlerList)pi.GetValue(b, null);
            list.RemoveHandler(obj, list[obj]);
        }
        #endregion


        #region events

        public event EventHandler WizardClosing;
        protected virtual void OnWizardClosing(EventArgs e)
        {
            // Copied to a local, so a handler removed between the null check and the call cannot
            // cause a null invocation.
            EventHandler handler = this.WizardClosing;
            if (handler != null) handler(this, e);
        }
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Designer layout: pnlStepControl is added to this control first, so it docks last and
        /// fills the space left by the header, the info label and the button bar.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlStepControl = new DevExpress.XtraEditors.PanelControl();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.lnkCancel = new DevExpress.XtraEditors.HyperLinkEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnBack = new DevExpress.XtraEditors.SimpleButton();
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlStepTitle = new DevExpress.XtraEditors.PanelControl();
            this.lblStep8 = new DevExpress.XtraEditors.LabelControl();
            this.lblStep7 = new DevExpress.XtraEditors.LabelControl();
            this.lblStep6 = new DevExpress.XtraEditors.LabelControl();
            this.lblStep5 = new DevExpress.XtraEditors.LabelControl();
            this.lblStep4 = new DevExpress.XtraEditors.LabelControl();
            this.lblStep3 = new DevExpress.XtraEditors.LabelControl();
            this.lblStep2 = new DevExpress.XtraEditors.LabelControl();
            this.lblStep1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStepControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkCancel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            this.pnlControls.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStepTitle)).BeginInit();
            this.pnlStepTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlStepControl
            // 
            this.pnlStepControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlStepControl.Appearance.Options.UseBackColor = true;
            this.pnlStepControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlStepControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStepControl.Location = new System.Drawing.Point(0, 65);
            this.pnlStepControl.Name = "pnlStepControl";
            this.pnlStepControl.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlStepControl.Size = new System.Drawing.Size(740, 329);
            this.pnlStepControl.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(15, 10, 5, 10);
            this.lblTitle.Size = new System.Drawing.Size(20, 39);
            this.lblTitle.TabIndex = 1;
            // 
            // lnkCancel
            // 
            this.lnkCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkCancel.EditValue = "Atcelt";
            this.lnkCancel.Location = new System.Drawing.Point(692, 6);
            this.lnkCancel.Name = "lnkCancel";
            this.lnkCancel.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lnkCancel.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lnkCancel.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(115)))), ((int)(((byte)(60)))));
            this.lnkCancel.Properties.Appearance.Options.UseBackColor = true;
            this.lnkCancel.Properties.Appearance.Options.UseFont = true;
            this.lnkCancel.Properties.Appearance.Options.UseForeColor = true;
            this.lnkCancel.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DimGray;
            this.lnkCancel.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lnkCancel.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkCancel.Size = new System.Drawing.Size(43, 20);
            this.lnkCancel.TabIndex = 2;
            this.lnkCancel.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lnkCancel_OpenLink);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.btnOK.Appearance.Options.UseFont = true;
            this.btnOK.Location = new System.Drawing.Point(599, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 26);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Veidot";
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBack.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.btnBack.Appearance.Options.UseFont = true;
            this.btnBack.Location = new System.Drawing.Point(3, 4);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(87, 26);
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "Atpakaļ";
            // 
            // lblInfo
            // 
            this.lblInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lblInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.lblInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblInfo.Location = new System.Drawing.Point(0, 394);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 30);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 10);
            this.lblInfo.Size = new System.Drawing.Size(740, 10);
            this.lblInfo.TabIndex = 30;
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.btnBack);
            this.pnlControls.Controls.Add(this.btnOK);
            this.pnlControls.Controls.Add(this.lnkCancel);
            this.pnlControls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlControls.Location = new System.Drawing.Point(0, 404);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(740, 36);
            this.pnlControls.TabIndex = 32;
            // 
            // pnlHeader
            // 
            this.pnlHeader.AutoSize = true;
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Controls.Add(this.pnlStepTitle);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(740, 65);
            this.pnlHeader.TabIndex = 33;
            // 
            // pnlStepTitle
            // 
            this.pnlStepTitle.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlStepTitle.Appearance.Options.UseBackColor = true;
            this.pnlStepTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlStepTitle.Controls.Add(this.lblStep8);
            this.pnlStepTitle.Controls.Add(this.lblStep7);
            this.pnlStepTitle.Controls.Add(this.lblStep6);
            this.pnlStepTitle.Controls.Add(this.lblStep5);
            this.pnlStepTitle.Controls.Add(this.lblStep4);
            this.pnlStepTitle.Controls.Add(this.lblStep3);
            this.pnlStepTitle.Controls.Add(this.lblStep2);
            this.pnlStepTitle.Controls.Add(this.lblStep1);
            this.pnlStepTitle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStepTitle.Location = new System.Drawing.Point(0, 39);
            this.pnlStepTitle.Name = "pnlStepTitle";
            this.pnlStepTitle.Size = new System.Drawing.Size(740, 26);
            this.pnlStepTitle.TabIndex = 31;
            // 
            // lblStep8
            // 
            this.lblStep8.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lblStep8.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStep8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblStep8.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStep8.Enabled = false;
            this.lblStep8.Location = new System.Drawing.Point(94, 0);
            this.lblStep8.Name = "lblStep8";
            this.lblStep8.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblStep8.Size = new System.Drawing.Size(12, 16);
            this.lblStep8.TabIndex = 9;
            this.lblStep8.Text = "8";
            this.lblStep8.Visible = false;
            // 
            // lblStep7
            // 
            this.lblStep7.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lblStep7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblStep7.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStep7.Enabled = false;
            this.lblStep7.Location = new System.Drawing.Point(82, 0);
            this.lblStep7.Name = "lblStep7";
            this.lblStep7.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblStep7.Size = new System.Drawing.Size(12, 16);
            this.lblStep7.TabIndex = 8;
            this.lblStep7.Text = "7";
            this.lblStep7.Visible = false;
            // 
            // lblStep6
            // 
            this.lblStep6.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lblStep6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblStep6.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStep6.Enabled = false;
            this.lblStep6.Location = new System.Drawing.Point(70, 0);
            this.lblStep6.Name = "lblStep6";
            this.lblStep6.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblStep6.Size = new System.Drawing.Size(12, 16);
            this.lblStep6.TabIndex = 7;
            this.lblStep6.Text = "6";
            this.lblStep6.Visible = false;
            // 
            // lblStep5
            // 
            this.lblStep5.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lblStep5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblStep5.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStep5.Enabled = false;
            this.lblStep5.Location = new System.Drawing.Point(58, 0);
            this.lblStep5.Name = "lblStep5";
            this.lblStep5.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblStep5.Size = new System.Drawing.Size(12, 16);
            this.lblStep5.TabIndex = 6;
            this.lblStep5.Text = "5";
            this.lblStep5.Visible = false;
            // 
            // lblStep4
            // 
            this.lblStep4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lblStep4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblStep4.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStep4.Enabled = false;
            this.lblStep4.Location = new System.Drawing.Point(46, 0);
            this.lblStep4.Name = "lblStep4";
            this.lblStep4.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblStep4.Size = new System.Drawing.Size(12, 16);
            this.lblStep4.TabIndex = 5;
            this.lblStep4.Text = "4";
            this.lblStep4.Visible = false;
            // 
            // lblStep3
            // 
            this.lblStep3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lblStep3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblStep3.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStep3.Enabled = false;
            this.lblStep3.Location = new System.Drawing.Point(34, 0);
            this.lblStep3.Name = "lblStep3";
            this.lblStep3.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblStep3.Size = new System.Drawing.Size(12, 16);
            this.lblStep3.TabIndex = 4;
            this.lblStep3.Text = "3";
            this.lblStep3.Visible = false;
            // 
            // lblStep2
            // 
            this.lblStep2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lblStep2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblStep2.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStep2.Enabled = false;
            this.lblStep2.Location = new System.Drawing.Point(22, 0);
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblStep2.Size = new System.Drawing.Size(12, 16);
            this.lblStep2.TabIndex = 3;
            this.lblStep2.Text = "2";
            this.lblStep2.Visible = false;
            // 
            // lblStep1
            // 
            this.lblStep1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.lblStep1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblStep1.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStep1.Enabled = false;
            this.lblStep1.Location = new System.Drawing.Point(0, 0);
            this.lblStep1.Name = "lblStep1";
            this.lblStep1.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lblStep1.Size = new System.Drawing.Size(22, 16);
            this.lblStep1.TabIndex = 2;
            this.lblStep1.Text = "1";
            this.lblStep1.Visible = false;
            // 
            // UCWizardContainer
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlStepControl);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlControls);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "UCWizardContainer";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(740, 440);
            ((System.ComponentModel.ISupportInitialize)(this.pnlStepControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkCancel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            this.pnlControls.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStepTitle)).EndInit();
            this.pnlStepTitle.ResumeLayout(false);
            this.pnlStepTitle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

}
