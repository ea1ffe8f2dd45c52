/*
 * Builds and shows a modal message dialog through static Show overloads. Each overload creates a
 * new form, fills it, and blocks in ShowDialog until a button, Escape or the optional close box
 * ends it. Every overload calls setText, then setButtons, then setIcon, and returns the form's
 * DialogResult after ShowDialog. setButtons gives up to three designer buttons a caption, a
 * DialogResult and visibility. setIcon either loads a system icon or hides the picture box and
 * narrows the label padding. While the dialog is open, Ctrl+C copies the message text to the
 * clipboard.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorlarex.Win.Forms.MessageBox
{
    public partial class LorlarexMessageBox : Form
    {
        public LorlarexMessageBox()
        {
            InitializeComponent();
            // Hooks the shortcut handler to the form itself. The KeyPreview line below is what
            // makes it fire while a button has focus.
            KeyDown += copyMessageText;
            KeyPreview = true;
        }

        /// <summary>
        /// Ctrl+C puts the current label text on the clipboard, and Escape closes the dialog. The
        /// two checks are independent, so both run on every key press.
        /// </summary>
        private void copyMessageText(object sender, KeyEventArgs e)
        {
            if (e.Control == true && e.KeyCode == Keys.C)
            {
                Clipboard.SetDataObject(lblMessageText.Text);
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
        private void setText(string messageText)
        {
            // Sets the message text; the lines below then grow the label to fit it.
            lblMessageText.Text = messageText;
            // Mono sizes an auto-sized label on one line, not wrapped at its MaximumSize: its wrapped height is made its minimum.
            lblMessageText.MinimumSize = new Size(0, Math.Max(45, lblMessageText.GetPreferredSize(lblMessageText.MaximumSize).Height));
            // Gives the icon the label's height so the picture spans the whole text block. For
            // example, a label measured at 80 px high yields an 80 px icon, while a one-line
            // message stays at the 45 px floor.
            picIcon.Height = lblMessageText.Height;
        }
        /// <summary>
        /// Picks captions, results and visibility for the buttons from the button set. A button
        /// with a DialogResult closes the modal form with that result when clicked. A value not
        /// matched by any case leaves all buttons hidden, so only Escape or the close box can end
        /// the dialog.
        /// </summary>
        private void setButtons(LorlarexMessageBoxButtons messageButtons, string rightButtonText, string leftButtonText)
        {
            switch (messageButtons)
            {
                // A single button uses the right-hand slot and leaves btnLeft hidden.
                case LorlarexMessageBoxButtons.OK:
                    btnRight.Text = "Labi";
                    btnRight.DialogResult = DialogResult.OK;
                    btnRight.Visible = true;
                    break;
                // The two-button sets put the affirmative choice on the left and the cancelling or
                // negative choice on the right.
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
                // Moves btnLeft one button width to the left, then places the other two after it
                // with 5 px gaps. With btnLeft at X and 87 px buttons, the left button goes to
                // X-87, the right to X+5 and the third to X+97.
                case LorlarexMessageBoxButtons.YesNoCancel:
                    btnLeft.Text = "Jā";
                    btnLeft.DialogResult = DialogResult.Yes;
                    btnLeft.Visible = true;
                    btnLeft.Location = new Point(btnLeft.Location.X - btnLeft.Width, btnLeft.Location.Y);

                    btnRight.Text = "Nē";
                    btnRight.DialogResult = DialogResult.No;
                    btnRight.Visible = true;
                    btnRight.Location = new Point(btnLeft.Location.X + 5 + btnLeft.Width, btnRight.Location.Y);

                    btnThird.Text = "Atcelt";
                    btnThird.DialogResult = DialogResult.Cancel;
                    btnThird.Visible = true;
                    btnThird.Location = new Point(btnRight.Location.X + 5 + btnRight.Width, btnThird.Location.Y);
                    break;
                // The copy button gets a Click handler but no DialogResult, so pressing it copies
                // the text and keeps the dialog open.
                case LorlarexMessageBoxButtons.YesCopy:
                    btnLeft.Text = "Kopēt";
                    btnLeft.Click += btnLeft_Click;
                    btnLeft.Visible = true;

                    btnRight.Text = "Labi";
                    // The right button here returns Cancel even though its caption is the OK word.
                    btnRight.DialogResult = DialogResult.Cancel;
                    btnRight.Visible = true;
                    break;
            }
            // Custom captions replace the defaults only when they are non-empty, so null or ""
            // keeps the set's caption. This changes text only, not visibility, so a left caption
            // passed with the OK set lands on a hidden button.
            if (string.IsNullOrEmpty(rightButtonText) == false) { btnRight.Text = rightButtonText; }
            if (string.IsNullOrEmpty(leftButtonText) == false) { btnLeft.Text = leftButtonText; }
        }
        /// <summary>
        /// Click handler attached only by the YesCopy set. It copies the same label text as Ctrl+C.
        /// </summary>
        private void btnLeft_Click(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(lblMessageText.Text);
        }
        /// <summary>
        /// Loads a system icon bitmap into the picture box for each known icon value.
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
                // With no icon, the picture box is hidden and the label's left padding drops from
                // the designer's 45 px, which reserves room for the icon, to 5 px. In every Show
                // overload, setText runs before this, so the label's minimum height was measured
                // with the 45 px padding.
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
                // Any unlisted icon value falls back to the no-icon layout through a single
                // recursive call.
                default: setIcon(LorlarexMessageBoxIcon.None); break;
            }
        }
        /// <summary>
        /// Turning on ControlBox shows the title-bar close box; the designer disables minimize and
        /// maximize.
        /// </summary>
        private void showCloseButton()
        {
            ControlBox = true;
        }
        #region STATIC FUNCTIONS
        /// <summary>
        /// Shows the text with an OK button and no icon, and keeps the designer's window title.
        /// </summary>
        public static DialogResult Show(string messageText)
        {
            LorlarexMessageBox messageBox = new LorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.setButtons(LorlarexMessageBoxButtons.OK, string.Empty, string.Empty);
            messageBox.setIcon(LorlarexMessageBoxIcon.None);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }
        /// <summary>
        /// Same as the one-argument form, but replaces the window title with caption.
        /// </summary>
        public static DialogResult Show(string messageText, string caption)
        {
            LorlarexMessageBox messageBox = new LorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.Text = caption;
            messageBox.setButtons(LorlarexMessageBoxButtons.OK, string.Empty, string.Empty);
            messageBox.setIcon(LorlarexMessageBoxIcon.None);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }
        /// <summary>
        /// Uses the given button set with no icon.
        /// </summary>
        public static DialogResult Show(string messageText, string caption, LorlarexMessageBoxButtons messageButtons)
        {
            LorlarexMessageBox messageBox = new LorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.Text = caption;
            messageBox.setButtons(messageButtons, string.Empty, string.Empty);
            messageBox.setIcon(LorlarexMessageBoxIcon.None);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }
        /// <summary>
        /// Uses the given icon with a single OK button.
        /// </summary>
        public static DialogResult Show(string messageText, string caption, LorlarexMessageBoxIcon messageIcon)
        {
            LorlarexMessageBox messageBox = new LorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.Text = caption;
            messageBox.setButtons(LorlarexMessageBoxButtons.OK, string.Empty, string.Empty);
            messageBox.setIcon(messageIcon);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }
        /// <summary>
        /// Button set without caption or icon; the designer title is kept.
        /// </summary>
        public static DialogResult Show(string messageText, LorlarexMessageBoxButtons messageButtons)
        {
            LorlarexMessageBox messageBox = new LorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.setButtons(messageButtons, string.Empty, string.Empty);
            messageBox.setIcon(LorlarexMessageBoxIcon.None);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }
        /// <summary>
        /// Icon with an OK button, keeping the designer title.
        /// </summary>
        public static DialogResult Show(string messageText, LorlarexMessageBoxIcon messageIcon)
        {
            LorlarexMessageBox messageBox = new LorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.setButtons(LorlarexMessageBoxButtons.OK, string.Empty, string.Empty);
            messageBox.setIcon(messageIcon);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }
        /// <summary>
        /// This overload and the next differ only in parameter order, so callers may pass the icon
        /// and buttons either way.
        /// </summary>
        public static DialogResult Show(string messageText, string caption, LorlarexMessageBoxButtons messageButtons, LorlarexMessageBoxIcon messageIcon)
        {
            LorlarexMessageBox messageBox = new LorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.Text = caption;
            messageBox.setButtons(messageButtons, string.Empty, string.Empty);
            messageBox.setIcon(messageIcon);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }
        public static DialogResult Show(string messageText, string caption, LorlarexMessageBoxIcon messageIcon, LorlarexMessageBoxButtons messageButtons)
        {
            LorlarexMessageBox messageBox = new LorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.Text = caption;
            messageBox.setButtons(messageButtons, string.Empty, string.Empty);
            messageBox.setIcon(messageIcon);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }
        /// <summary>
        /// Without a caption, buttons and icon are accepted in either order; this overload and the
        /// next behave the same.
        /// </summary>
        public static DialogResult Show(string messageText, LorlarexMessageBoxButtons messageButtons, LorlarexMessageBoxIcon messageIcon)
        {
            LorlarexMessageBox messageBox = new LorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.setButtons(messageButtons, string.Empty, string.Empty);
            messageBox.setIcon(messageIcon);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }
        public static DialogResult Show(string messageText, LorlarexMessageBoxIcon messageIcon, LorlarexMessageBoxButtons messageButtons)
        {
            LorlarexMessageBox messageBox = new LorlarexMessageBox();
            messageBox.setText(messageText);
            messageBox.setButtons(messageButtons, string.Empty, string.Empty);
            messageBox.setIcon(messageIcon);
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }
        /// <summary>
        /// Full form without a caption: adds custom button captions and the optional title-bar
        /// close box.
        /// </summary>
        public static DialogResult Show(string messageText, LorlarexMessageBoxButtons messageButtons, LorlarexMessageBoxIcon messageIcon, string rightButtonText, string leftButtonText, bool showCloseButton)
        {
            LorlarexMessageBox messageBox = new LorlarexMessageBox();
            // Sets DialogResult to Cancel before the dialog is filled and shown.
            messageBox.DialogResult = DialogResult.Cancel;
            messageBox.setText(messageText);
            messageBox.setButtons(messageButtons, rightButtonText, leftButtonText);
            messageBox.setIcon(messageIcon);
            // The close box is enabled only on request; by default, only the buttons or Escape can
            // end the dialog.
            if (showCloseButton) { messageBox.showCloseButton(); }
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }
        /// <summary>
        /// Same as the previous overload, but it also sets the window title, before the text is
        /// measured.
        /// </summary>
        public static DialogResult Show(string messageText, string caption, LorlarexMessageBoxButtons messageButtons, LorlarexMessageBoxIcon messageIcon, string rightButtonText, string leftButtonText, bool showCloseButton)
        {
            LorlarexMessageBox messageBox = new LorlarexMessageBox();
            messageBox.DialogResult = DialogResult.Cancel;
            messageBox.Text = caption;
            messageBox.setText(messageText);
            messageBox.setButtons(messageButtons, rightButtonText, leftButtonText);
            messageBox.setIcon(messageIcon);
            if (showCloseButton) { messageBox.showCloseButton(); }
            messageBox.ShowDialog();
            return messageBox.DialogResult;
        }
        #endregion
    }
}
