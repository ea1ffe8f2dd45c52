/*
 * Shows a modal, always-on-top message dialog with a text label, an optional system icon, up to
 * two buttons and, in one overload, a column of checkboxes. Each static Show overload builds a new
 * form and calls setText, setButtons and setIcon, with SetCheckBox or showCloseButton where used.
 * It then calls ShowDialog and returns the DialogResult that a button or a close gives the form.
 * The checkboxes live in the static _cb array, which every instance and the ResultCheckEdits
 * property share. Ctrl+C copies the message text and Escape closes the dialog.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Lorlarex.Win.Forms.MessageBox
{
    public class PartnerEditLorlarexMessageBox : Form
    {
        #region - Designer -

        /// <summary>
        /// Holds iconList, so Dispose releases it along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblMessageText;
        public SimpleButton btnLeft;
        public SimpleButton btnRight;
        public PictureEdit picIcon;
        private ImageList iconList;
        private Panel pnlButtonContainer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label is docked Fill with a 45-pixel left padding that leaves room for picIcon,
        /// which sits at the same point (15, 10). The label wraps at 400 pixels wide and is at
        /// least 45 tall. Both buttons start hidden inside a panel docked to the bottom. The form
        /// has AutoSize on and ControlBox off, so only the buttons, Escape or showCloseButton can
        /// close it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartnerEditLorlarexMessageBox));
            this.lblMessageText = new System.Windows.Forms.Label();
            this.btnLeft = new DevExpress.XtraEditors.SimpleButton();
            this.btnRight = new DevExpress.XtraEditors.SimpleButton();
            this.picIcon = new DevExpress.XtraEditors.PictureEdit();
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.pnlButtonContainer = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon.Properties)).BeginInit();
            this.pnlButtonContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessageText
            // 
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
            // 
            // btnLeft
            // 
            this.btnLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLeft.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.btnLeft.Appearance.Options.UseFont = true;
            this.btnLeft.Location = new System.Drawing.Point(4, 16);
            this.btnLeft.LookAndFeel.SkinName = "Lorlarex";
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(87, 26);
            this.btnLeft.TabIndex = 64;
            this.btnLeft.Text = "Kreisā poga";
            this.btnLeft.Visible = false;
            // 
            // btnRight
            // 
            this.btnRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRight.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.btnRight.Appearance.Options.UseFont = true;
            this.btnRight.Location = new System.Drawing.Point(97, 16);
            this.btnRight.LookAndFeel.SkinName = "Lorlarex";
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(87, 26);
            this.btnRight.TabIndex = 65;
            this.btnRight.Text = "Labā poga";
            this.btnRight.Visible = false;
            // 
            // picIcon
            // 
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
            // 
            // iconList
            // 
            this.iconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconList.ImageStream")));
            this.iconList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconList.Images.SetKeyName(0, "Error");
            this.iconList.Images.SetKeyName(1, "Question");
            this.iconList.Images.SetKeyName(2, "Information");
            this.iconList.Images.SetKeyName(3, "Warning");
            // 
            // pnlButtonContainer
            // 
            this.pnlButtonContainer.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonContainer.Controls.Add(this.btnRight);
            this.pnlButtonContainer.Controls.Add(this.btnLeft);
            this.pnlButtonContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonContainer.Location = new System.Drawing.Point(15, -34);
            this.pnlButtonContainer.Name = "pnlButtonContainer";
            this.pnlButtonContainer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonContainer.Size = new System.Drawing.Size(187, 45);
            this.pnlButtonContainer.TabIndex = 10;
            // 
            // PartnerEditLorlarexMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(217, 16);
            this.ControlBox = false;
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblMessageText);
            this.Controls.Add(this.pnlButtonContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PartnerEditLorlarexMessageBox";
            this.Padding = new System.Windows.Forms.Padding(15, 10, 15, 5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ventra Lorlarex";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.picIcon.Properties)).EndInit();
            this.pnlButtonContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region - Variables and Properties -
        #region ResultCheckEdits
        /// <summary>
        /// Returns the checkboxes from the most recent SetCheckBox call on any instance, or null if
        /// none has run yet. Read it after Show returns to see which entries stayed checked.
        /// </summary>
        public static DevExpress.XtraEditors.CheckEdit[] ResultCheckEdits
        {
            get
            {
                return _cb;
            }
        }
        #endregion ResultCheckEdits
        #endregion

        #region - Construction and Destruction -
        #region PartnerEditLorlarexMessageBox

        /// <summary>
        /// KeyPreview lets the form's KeyDown handler see keys even while a button has focus.
        /// </summary>
        public PartnerEditLorlarexMessageBox()
        {
            InitializeComponent();
            this.KeyDown += copyMessageText;

            this.KeyPreview = true;
        }

        /// <summary>
        /// Ctrl+C puts the label text on the clipboard and returns, so it never reaches the Escape
        /// check.
        /// </summary>
        private void copyMessageText(object sender, KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.C))
            {
                Clipboard.SetDataObject(lblMessageText.Text);
                return;
            }
            // Close on a form shown with ShowDialog makes ShowDialog return Cancel.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        #endregion PartnerEditLorlarexMessageBox
        #endregion

        #region - Private subs and functions -
        #region setText
        /// <summary>
        /// Sizes picIcon to the label's height after the new text has resized the auto-sized label.
        /// </summary>
        private void setText(string messageText)
        {
            lblMessageText.Text = messageText;
            picIcon.Height = lblMessageText.Height;
        }
        #endregion setText

        #region setButtons
        /// <summary>
        /// Each case sets a button's text, shows it and, except for the copy button, gives it a
        /// DialogResult, which closes the modal form when clicked. An enum value that no case
        /// matches leaves both buttons hidden.
        /// </summary>
        private void setButtons(LorlarexMessageBoxButtons messageButtons, string rightButtonText, string leftButtonText)
        {
            switch (messageButtons)
            {
                // Only the right button is used, so the left one stays hidden.
                case LorlarexMessageBoxButtons.OK:
                    btnRight.Text = "Labi";
                    btnRight.DialogResult = DialogResult.OK;
                    btnRight.Visible = true;
                    break;
                case LorlarexMessageBoxButtons.OKCancel:
                    btnLeft.Text = "Labi";
                    btnLeft.DialogResult = DialogResult.OK;
                    btnLeft.Visible = true;

                    btnRight.Text = "Atcelt";
                    btnRight.DialogResult = DialogResult.Cancel;
                    btnRight.Visible = true;
                    break;
                case LorlarexMessageBoxButtons.YesNo:
                    btnLeft.Text = "Jā";
                    btnLeft.DialogResult = DialogResult.Yes;
                    btnLeft.Visible = true;

                    btnRight.Text = "Nē";
                    btnRight.DialogResult = DialogResult.No;
                    btnRight.Visible = true;
                    break;
                case LorlarexMessageBoxButtons.YesCancel:
                    btnLeft.Text = "Jā";
                    btnLeft.DialogResult = DialogResult.Yes;
                    btnLeft.Visible = true;

                    btnRight.Text = "Atcelt";
                    btnRight.DialogResult = DialogResult.Cancel;
                    btnRight.Visible = true;
                    break;
                // The left button has no DialogResult, so clicking it copies the text and leaves
                // the dialog open. The right button closes the dialog with Cancel.
                case LorlarexMessageBoxButtons.YesCopy:
                    btnLeft.Text = "Kopēt";
                    btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
                    btnLeft.Visible = true;

                    btnRight.Text = "Labi";
                    btnRight.DialogResult = DialogResult.Cancel;
                    btnRight.Visible = true;
                    break;
            }

            // Custom texts replace the case defaults after the switch and are applied even to a
            // button the case left hidden. Null or empty keeps the default.
            if (!string.IsNullOrEmpty(rightButtonText))
            {
                btnRight.Text = rightButtonText;
            }
            if (!string.IsNullOrEmpty(leftButtonText))
            {
                btnLeft.Text = leftButtonText;
            }
        }

        /// <summary>
        /// Replaces the shared _cb array with one CheckEdit per name and adds each one to the form.
        /// Visible boxes start checked at x = 30 and stack downward from y = 60 in 20-pixel steps.
        /// A null names array fails at Count().
        /// </summary>
        private void SetCheckBox(string[] names, bool nameIsempty)
        {
            int cbNoPoint_Y = 60;

            _cb = new DevExpress.XtraEditors.CheckEdit[names.Count()];

            for (int i = 0; i < names.Count(); i++)
            {
                _cb[i] = new DevExpress.XtraEditors.CheckEdit();
                _cb[i].CheckedChanged += PartnerEditLorlarexMessageBox_CheckedChanged;

                // nameIsempty affects only the first checkbox. The boxes after it keep the default
                // Enabled state.
                if (i == 0)
                {
                    if (nameIsempty)
                    {
                        _cb[i].Enabled = false;
                    }
                    else
                    {
                        _cb[i].Enabled = true;
                    }
                }

                // A name ending in ": \n" gets a hidden, unchecked 1×1 box. It still takes its
                // index in _cb but uses no vertical space.
                if (names[i].ToString().EndsWith(": \n"))
                {
                    _cb[i].Visible = false;
                    _cb[i].Checked = false;
                    _cb[i].Text = names[i];
                    _cb[i].Size = new Size(1, 1);

                }
                else
                {
                    _cb[i].Checked = true;
                    // Width is estimated at 7 pixels per character. For example, a 20-character
                    // name gets a 140×25 box. Because each visible box adds 20 to both y and the
                    // form height, names ["A", "B: \n", "C"] put A at y = 60 and C at y = 80, and
                    // the form grows by 40.
                    _cb[i].Size = new Size(names[i].Length * 7, 25);
                    _cb[i].Location = new Point(30, cbNoPoint_Y);
                    _cb[i].Text = names[i];
                    cbNoPoint_Y += 20;
                    this.Height += 20;
                }

                this.Controls.Add(_cb[i]);

            }
        }

        private void PartnerEditLorlarexMessageBox_CheckedChanged(object sender, EventArgs e)
        {
            // Entries 6 to 9 form one address group. Unchecking any box whose text contains
            // "Adrese - adrese" clears 7, 8 and 9, and checking any of 7, 8 or 9 re-checks 6. An
            // array with fewer than ten entries has no such group and is skipped.
            if (_cb.Length >= 10 && (_cb[6] != null))
            {
                // Setting Checked on a box below raises this handler again for that box. The rules
                // still settle, because they only clear entries 7–9 or set entry 6.
                CheckEdit Check = sender as CheckEdit;
                /*Adrese - adrese*/
                if (Check.Text.Contains("Adrese - adrese") && !Check.Checked)
                {
                    if (_cb[7] != null) { _cb[7].Checked = false; }/*Adrese galvojuma nemaksātājs*/
                    if (_cb[9] != null) { _cb[9].Checked = false; }/*Adrese galvojuma nemaksātāja adreses vēsture*/
                    if (_cb[8] != null) { _cb[8].Checked = false; }/*Adrese kredītņēmēja adreses vēsture*/
                    Check.Checked = false;
                }

                /*Adrese galvojuma nemaksātājs*/
                if ((_cb[7] != null) && _cb[7].Checked)
                {
                    _cb[6].Checked = true;
                }
                if ((_cb[9] != null) && _cb[9].Checked)
                {
                    _cb[6].Checked = true;
                }
                if ((_cb[8] != null) && _cb[8].Checked)
                {
                    _cb[6].Checked = true;
                }

            }
        }

        /// <summary>
        /// Attached only in the YesCopy case. It copies the same text that Ctrl+C copies.
        /// </summary>
        private void btnLeft_Click(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(lblMessageText.Text);
        }
        #endregion setButtons

        #region setIcon
        /// <summary>
        /// Takes images from SystemIcons. None, or any value no case names, hides the icon and cuts
        /// the label's left padding from 45 to 5, so the text moves into the icon's space.
        /// </summary>
        private void setIcon(LorlarexMessageBoxIcon messageIcon)
        {
            switch (messageIcon)
            {
                case LorlarexMessageBoxIcon.Error:
                    picIcon.Image = SystemIcons.Error.ToBitmap();
                    break;
                case LorlarexMessageBoxIcon.Exclamation:
                    picIcon.Image = SystemIcons.Exclamation.ToBitmap();
                    break;
                case LorlarexMessageBoxIcon.Information:
                    picIcon.Image = SystemIcons.Information.ToBitmap();
                    break;
                case LorlarexMessageBoxIcon.None:
                    picIcon.Visible = false;
                    lblMessageText.Padding = new Padding(5, 5, 5, 5);
                    break;
                case LorlarexMessageBoxIcon.Question:
                    picIcon.Image = SystemIcons.Question.ToBitmap();
                    break;
                case LorlarexMessageBoxIcon.Warning:
                    picIcon.Image = SystemIcons.Warning.ToBitmap();
                    break;
                // Falls back to the None case, so an unknown icon value looks the same as None.
                default:
                    setIcon(LorlarexMessageBoxIcon.None);
                    break;
            }
        }
        #endregion setIcon

        #region showCloseButton
        /// <summary>
        /// The designer turns ControlBox off, so this is the only path that gives the dialog a
        /// title-bar close button.
        /// </summary>
        private void showCloseButton()
        {
            this.ControlBox = true;
        }
        #endregion showCloseButton
        #endregion

        #region - Class subs and functions -
        #region Show
        /// <summary>
        /// This field is static, so it is shared by every dialog instance. Each checkbox dialog
        /// replaces it, and other dialogs leave it as it was.
        /// </summary>
        static private DevExpress.XtraEditors.CheckEdit[] _cb;
        #region Show_Default
        /// <summary>
        /// Uses a single OK button with no icon, and the title keeps the designer's text.
        /// </summary>
        internal static DialogResult Show(string messageText)
        {
            PartnerEditLorlarexMessageBox messageBox = new PartnerEditLorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.setButtons(LorlarexMessageBoxButtons.OK, string.Empty, string.Empty);
            messageBox.setIcon(LorlarexMessageBoxIcon.None);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }
        #endregion Show_Default

        #region Show_Lorlarex
        /// <summary>
        /// Same as the plain overload, but the title is set to caption.
        /// </summary>
        internal static DialogResult Show(string messageText, string caption)
        {
            PartnerEditLorlarexMessageBox messageBox = new PartnerEditLorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.Text = caption;
            messageBox.setButtons(LorlarexMessageBoxButtons.OK, string.Empty, string.Empty);
            messageBox.setIcon(LorlarexMessageBoxIcon.None);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }

        /// <summary>
        /// Uses the caller's buttons, with no icon.
        /// </summary>
        internal static DialogResult Show(string messageText, string caption, LorlarexMessageBoxButtons messageButtons)
        {
            PartnerEditLorlarexMessageBox messageBox = new PartnerEditLorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.Text = caption;
            messageBox.setButtons(messageButtons, string.Empty, string.Empty);
            messageBox.setIcon(LorlarexMessageBoxIcon.None);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }

        /// <summary>
        /// Uses a single OK button with the caller's icon.
        /// </summary>
        internal static DialogResult Show(string messageText, string caption, LorlarexMessageBoxIcon messageIcon)
        {
            PartnerEditLorlarexMessageBox messageBox = new PartnerEditLorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.Text = caption;
            messageBox.setButtons(LorlarexMessageBoxButtons.OK, string.Empty, string.Empty);
            messageBox.setIcon(messageIcon);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }

        /// <summary>
        /// Keeps the designer's title and uses the caller's buttons, with no icon.
        /// </summary>
        internal static DialogResult Show(string messageText, LorlarexMessageBoxButtons messageButtons)
        {
            PartnerEditLorlarexMessageBox messageBox = new PartnerEditLorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.setButtons(messageButtons, string.Empty, string.Empty);
            messageBox.setIcon(LorlarexMessageBoxIcon.None);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }

        /// <summary>
        /// Keeps the designer's title, with a single OK button and the caller's icon.
        /// </summary>
        internal static DialogResult Show(string messageText, LorlarexMessageBoxIcon messageIcon)
        {
            PartnerEditLorlarexMessageBox messageBox = new PartnerEditLorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.setButtons(LorlarexMessageBoxButtons.OK, string.Empty, string.Empty);
            messageBox.setIcon(messageIcon);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }

        /// <summary>
        /// Sets the caption, buttons and icon all at once.
        /// </summary>
        internal static DialogResult Show(string messageText, string caption, LorlarexMessageBoxButtons messageButtons, LorlarexMessageBoxIcon messageIcon)
        {
            PartnerEditLorlarexMessageBox messageBox = new PartnerEditLorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.Text = caption;
            messageBox.setButtons(messageButtons, string.Empty, string.Empty);
            messageBox.setIcon(messageIcon);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }

        /// <summary>
        /// Gives the same dialog as the overload above, with the icon and buttons arguments in the
        /// other order.
        /// </summary>
        internal static DialogResult Show(string messageText, string caption, LorlarexMessageBoxIcon messageIcon, LorlarexMessageBoxButtons messageButtons)
        {
            PartnerEditLorlarexMessageBox messageBox = new PartnerEditLorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.Text = caption;
            messageBox.setButtons(messageButtons, string.Empty, string.Empty);
            messageBox.setIcon(messageIcon);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }

        /// <summary>
        /// Keeps the designer's title, with the caller's buttons and icon.
        /// </summary>
        internal static DialogResult Show(string messageText, LorlarexMessageBoxButtons messageButtons, LorlarexMessageBoxIcon messageIcon)
        {
            PartnerEditLorlarexMessageBox messageBox = new PartnerEditLorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.setButtons(messageButtons, string.Empty, string.Empty);
            messageBox.setIcon(messageIcon);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }

        /// <param name="messageText">Izvēles teksts</param>
        /// <param name="checkBoxNames">Masīvs ar izvēlēm, tiek noprasīts un tiks savienots adrešu teksts:
        /// - Adrese - Adrese
        /// - Adrese galvojuma nemaksātājs
        /// - Adrese kredītņēmēja adreses vēsture
        /// - Adrese galvojuma nemaksātāja adreses vēsture
        /// </param>
        internal static DialogResult Show(string messageText, LorlarexMessageBoxButtons messageButtons, LorlarexMessageBoxIcon messageIcon, string[] checkBoxNames, bool nameIsempty)
        {
            PartnerEditLorlarexMessageBox messageBox = new PartnerEditLorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.setButtons(messageButtons, string.Empty, string.Empty);
            messageBox.setIcon(messageIcon);
            // Called after setText, so the checkboxes start at y = 60 below the message. Each
            // visible box makes the form 20 pixels taller.
            messageBox.SetCheckBox(checkBoxNames, nameIsempty);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }

        /// <summary>
        /// Gives the same dialog as the buttons-then-icon overload without a caption, with the
        /// arguments in the other order.
        /// </summary>
        internal static DialogResult Show(string messageText, LorlarexMessageBoxIcon messageIcon, LorlarexMessageBoxButtons messageButtons)
        {
            PartnerEditLorlarexMessageBox messageBox = new PartnerEditLorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.setButtons(messageButtons, string.Empty, string.Empty);
            messageBox.setIcon(messageIcon);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }

        /// <summary>
        /// DialogResult starts as Cancel here before any button is set up. Non-empty
        /// rightButtonText and leftButtonText replace the default button labels. showCloseButton
        /// adds the title-bar close box.
        /// </summary>
        internal static DialogResult Show(string messageText, LorlarexMessageBoxButtons messageButtons, LorlarexMessageBoxIcon messageIcon, string rightButtonText, string leftButtonText, bool showCloseButton)
        {
            PartnerEditLorlarexMessageBox messageBox = new PartnerEditLorlarexMessageBox();
            messageBox.DialogResult = DialogResult.Cancel;
            messageBox.setText(messageText);
            messageBox.setButtons(messageButtons, rightButtonText, leftButtonText);
            messageBox.setIcon(messageIcon);
            if (showCloseButton)
            {
                messageBox.showCloseButton();
            }
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }

        /// <summary>
        /// Works like the overload above, and also sets the title to caption before the text is
        /// set.
        /// </summary>
        internal static DialogResult Show(string messageText, string caption, LorlarexMessageBoxButtons messageButtons, LorlarexMessageBoxIcon messageIcon, string rightButtonText, string leftButtonText, bool showCloseButton)
        {
            PartnerEditLorlarexMessageBox messageBox = new PartnerEditLorlarexMessageBox();
            messageBox.DialogResult = DialogResult.Cancel;
            messageBox.Text = caption;
            messageBox.setText(messageText);
            messageBox.setButtons(messageButtons, rightButtonText, leftButtonText);
            messageBox.setIcon(messageIcon);
            if (showCloseButton)
            {
                messageBox.showCloseButton();
            }
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }
        #endregion Show_Lorlarex
        #endregion Show
        #endregion
    }
}
