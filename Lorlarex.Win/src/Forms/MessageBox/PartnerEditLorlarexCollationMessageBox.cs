/*
 * Presents a modal message dialog, and one Show overload also lists partner fields next to values
 * from a register object so the user can tick which register values to keep. That overload stores
 * the register object and partner data in static fields. SetCheckBox then fills the static row
 * array _cb by slot and binds its visible rows to the grid, and grid edits write ticks straight
 * into those row objects. CellValueChanging keeps the street address and its parts consistent and
 * rebinds through RefreshGridData, while CustomRowFilter hides rows that have no register value.
 * After ShowDialog returns, ResultCheckEdits turns the ticks into one string per slot; every other
 * overload only sets text, caption, buttons and icon and returns the dialog result.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using Lorlarex.Win.Common;
using Lorlarex.Win.Forms.Firmas;
using Lorlarex.Win.Forms.Lursoft;
using ComboBox = System.Windows.Forms.ComboBox;
using PictureBox = System.Windows.Forms.PictureBox;
using RichTextBox = System.Windows.Forms.RichTextBox;
using TextBox = System.Windows.Forms.TextBox;

#endregion

namespace Lorlarex.Win.Forms.MessageBox
{
    /// <summary>
    /// Shows the partner's stored values beside a company register's values, one row per field with
    /// a tick box. The field rows, the partner data and the register object are kept in static
    /// fields, so ResultCheckEdits can be read after Show returns. Every instance shares them, and
    /// the latest call that builds the rows decides what is read.
    /// </summary>
    public class PartnerEditLorlarexCollationMessageBox : Form
    {
        /// <summary>
        /// One grid row. Its index in _cb is also its index in LorlarexPartnerData and in
        /// ResultCheckEdits, so those three arrays must keep the same slot order.
        /// </summary>
        public class PartnerEditLorlarexCollationObject
        {
            /// <summary>
            /// The grid reads and writes these fields through the public properties, so the names
            /// Name, IsSelected, FirmasField and LorlarexField must match the FieldName values of
            /// the grid columns.
            /// </summary>
            private string name;
            private string lorlarexField;
            private string firmasField;
            private bool isSelected;
            private bool visible;

            /// <summary>
            /// Shown in the read-only field column. CellValueChanging also uses it to identify a
            /// row, because grid row handles do not match _cb slots.
            /// </summary>
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            /// <summary>
            /// The partner's current value, shown read-only beside the register value.
            /// ResultCheckEdits never returns it.
            /// </summary>
            public string LorlarexField
            {
                get { return lorlarexField; }
                set { lorlarexField = value; }
            }

            /// <summary>
            /// Bound to the tick-box column, so a grid edit sets it on the same row object that _cb
            /// holds.
            /// </summary>
            public bool IsSelected
            {
                get { return isSelected; }
                set { isSelected = value; }
            }

            /// <summary>
            /// Holds the register's value for this field, whichever register supplied it.
            /// ResultCheckEdits returns it for a ticked slot, except for slots 1, 12 and 14.
            /// </summary>
            public string FirmasField
            {
                get { return firmasField; }
                set { firmasField = value; }
            }

            /// <summary>
            /// This is not a grid column. The Where filter in SetCheckBox and RefreshGridData drops
            /// every row where it is false, so such a row can never be unticked in the grid.
            /// </summary>
            public bool Visible
            {
                get { return visible; }
                set { visible = value; }
            }
           

            public PartnerEditLorlarexCollationObject(string name, string lorlarexField, string firmasField, bool isSelected, bool visible)
            {
                this.name = name;
                this.lorlarexField = lorlarexField;
                this.firmasField = firmasField;
                this.isSelected = isSelected;
                this.visible = visible;
            }

            /// <summary>
            /// SetCheckBox builds every row with this constructor and an object initializer.
            /// </summary>
            public PartnerEditLorlarexCollationObject()
            {

            }
        }

        /// <summary>
        /// The slot order is 0 Name, 1 NType, 2 RegNr, 3 Phone, 4 EMail, 5 WebPage, 6 Address, 7
        /// City, 8 Index, 9 Region, 10 PVN, 11 Parish, 12 Statuss, 13 PVNCanceled and 14
        /// StatusDate. Null until SetCheckBox runs.
        /// </summary>
        private static PartnerEditLorlarexCollationObject[] _cb;

        
        /// <summary>
        /// Returns the array itself, not a copy. A caller that changes a row's IsSelected therefore
        /// changes what ResultCheckEdits returns next.
        /// </summary>
        public static PartnerEditLorlarexCollationObject[] PartnerEditLorlarexCollation
        {
            get { return _cb; }
        }

        /// <summary>
        /// Backing array for ResultCheckEdits. The getter replaces it with a fresh array on every
        /// read.
        /// </summary>
        private static string[] resultCheckEdits;

        /// <summary>
        /// Each read rebuilds the array from the current tick boxes, so a value set through the
        /// setter is replaced on the next read. _cb must already be built, and slots 0 and 2 to 13
        /// must be non-null, or the read throws. A ticked slot gives the register value and an
        /// unticked slot gives an empty string.
        /// </summary>
        public static string[] ResultCheckEdits
        {
            get
            {
                // The result is as long as _cb, which took its length from
                // GetObjectArrayPrintString, so 15 print fields give slots 0 to 14. Any slot above
                // 14 is never written and stays null. For example, if only rows 0 and 6 are
                // ticked, slot 0 holds the register name, slot 1 a space and slot 6 the register
                // address. Slots 2 to 13 are empty, and slot 14 is empty while a Firmas object is
                // held.
                resultCheckEdits = new string[_cb.ToList().Count];
                // Slot 1 has no value of its own and follows the name tick. It is a single space
                // when the name is ticked and empty when it is not, so a caller can tell a chosen
                // name apart from an unchosen one even when the name itself is empty.
                if (_cb[0].IsSelected == true)
                {
                    resultCheckEdits[1] = " ";
                    resultCheckEdits[0] = _cb[0].FirmasField;
                }
                else
                {
                    resultCheckEdits[0] = string.Empty;
                    resultCheckEdits[1] = string.Empty;
                }

                // Slots 2 to 11 and 13 all follow one rule: the register value when ticked and an
                // empty string when not. Each block writes only its own index, so the order of the
                // blocks does not matter.
                if (_cb[2].IsSelected == true)
                {
                    resultCheckEdits[2] = _cb[2].FirmasField;
                }
                else
                {
                    resultCheckEdits[2] = string.Empty;
                }

                if (_cb[3].IsSelected == true)
                {
                    resultCheckEdits[3] = _cb[3].FirmasField;
                }
                else
                {
                    resultCheckEdits[3] = string.Empty;
                }

                if (_cb[6].IsSelected == true)
                {
                    resultCheckEdits[6] = _cb[6].FirmasField;
                }
                else
                {
                    resultCheckEdits[6] = string.Empty;
                }

                if (_cb[7].IsSelected == true)
                {
                    resultCheckEdits[7] = _cb[7].FirmasField;
                }
                else
                {
                    resultCheckEdits[7] = string.Empty;
                }

                if (_cb[8].IsSelected == true)
                {
                    resultCheckEdits[8] = _cb[8].FirmasField;
                }
                else
                {
                    resultCheckEdits[8] = string.Empty;
                }

                if (_cb[9].IsSelected == true)
                {
                    resultCheckEdits[9] = _cb[9].FirmasField;
                }
                else
                {
                    resultCheckEdits[9] = string.Empty;
                }

                if (_cb[4].IsSelected == true)
                {
                    resultCheckEdits[4] = _cb[4].FirmasField;
                }
                else
                {
                    resultCheckEdits[4] = string.Empty;
                }

                if (_cb[5].IsSelected == true)
                {
                    resultCheckEdits[5] = _cb[5].FirmasField;
                }
                else
                {
                    resultCheckEdits[5] = string.Empty;
                }

                if (_cb[10].IsSelected == true)
                {
                    resultCheckEdits[10] = _cb[10].FirmasField;
                }
                else
                {
                    resultCheckEdits[10] = string.Empty;
                }

                if (_cb[11].IsSelected == true)
                {
                    resultCheckEdits[11] = _cb[11].FirmasField;
                }
                else
                {
                    resultCheckEdits[11] = string.Empty;
                }

                // The grid row shows Statuss, but this slot returns StatussCode from the stored
                // Firmas object. With no such object it is empty even when ticked.
                if (_cb[12].IsSelected == true)
                {
                    if(PartnerEditFirmasMesageBoxFirmasFullObject != null)
                    {
                        resultCheckEdits[12] = PartnerEditFirmasMesageBoxFirmasFullObject.StatussCode;
                    }  
                    else
                    {
                        resultCheckEdits[12] = string.Empty;
                    }
                }
                else
                {
                    resultCheckEdits[12] = string.Empty;
                }

                if (_cb[13].IsSelected == true)
                {
                    resultCheckEdits[13] = _cb[13].FirmasField;
                }
                else
                {
                    resultCheckEdits[13] = string.Empty;
                }


                // Slot 14 has no visible row and follows the status tick. It exists only when the
                // register object reports 15 or more print fields. When no Firmas object is held,
                // neither branch writes it, so it stays null.
                if (resultCheckEdits.IsValidIndex(14))
                {
                    if (_cb[12].IsSelected == true)
                    {
                        if (PartnerEditFirmasMesageBoxFirmasFullObject != null)
                        {
                            // An empty or null StatusDate becomes an empty string. While a Firmas
                            // object is held, a ticked status therefore never leaves slot 14 null.
                            if (!string.IsNullOrEmpty(PartnerEditFirmasMesageBoxFirmasFullObject.StatusDate))
                            {
                                resultCheckEdits[14] = PartnerEditFirmasMesageBoxFirmasFullObject.StatusDate;
                            }
                            else
                            {
                                resultCheckEdits[14] = string.Empty;    
                            }
                        }
                    }
                    else
                    {
                        // Unticking the status also clears the status date.
                        if (PartnerEditFirmasMesageBoxFirmasFullObject != null)
                        {
                            resultCheckEdits[14] = string.Empty;
                        }
                    }
                }


                // The returned strings are separate from _cb, so a caller can change this array
                // without changing any row.
                return resultCheckEdits;
            }
            set
            {
                resultCheckEdits = value;
            }
        }

        /// <summary>
        /// This must hold at least as many entries as the highest slot read. That is 15 for Firmas
        /// and 14 for Lursoft, or SetCheckBox throws IndexOutOfRangeException.
        /// </summary>
        private static string[] lorlarexPartnerData;
        /// <summary>
        /// The collation Show assigns it before SetCheckBox runs. Each entry fills LorlarexField of
        /// the row with the same index, so entry 6 appears beside the Address row.
        /// </summary>
        public static string[] LorlarexPartnerData
        {
            get { return lorlarexPartnerData; }
            set { lorlarexPartnerData = value; }
        }
        /// <summary>
        /// CellValueChanging reads the backing field. While it is true, the name row stays ticked.
        /// </summary>
        private static bool nameIsempty;
        /// <summary>
        /// Show assigns it from its nameIsempty argument before SetCheckBox runs.
        /// </summary>
        public static bool NameIsempty
        {
            get { return nameIsempty; }
            set { nameIsempty = value; }
        }

        /// <summary>
        /// The Firmas branch of the collation Show assigns this, and a Lursoft call clears it to
        /// null. ResultCheckEdits reads it for slots 12 and 14.
        /// </summary>
        private static FirmasFullObject partnerEditFirmasMesageBoxFirmasFullObject;

        /// <summary>
        /// A caller can also set this directly. A value set after a Firmas collation but before
        /// ResultCheckEdits is read changes what slots 12 and 14 return.
        /// </summary>
        public static FirmasFullObject PartnerEditFirmasMesageBoxFirmasFullObject
        {
            get { return partnerEditFirmasMesageBoxFirmasFullObject; }
            set { partnerEditFirmasMesageBoxFirmasFullObject = value; }
        }

        /// <summary>
        /// Held for the Lursoft case. ResultCheckEdits does not read it, so after a Lursoft call
        /// slot 12 is empty and slot 14, if present, stays null.
        /// </summary>
        private static LursoftFullObject partnerEditLursoftMesageBoxLursoftFullObject;

        /// <summary>
        /// KeyPreview lets the form see Ctrl+C and Escape even while the grid has focus.
        /// </summary>
        public PartnerEditLorlarexCollationMessageBox() {
            InitializeComponent();
            KeyDown += new KeyEventHandler(copyMessageText);
            KeyPreview = true;
        }

        /// <summary>
        /// Ctrl+C copies the message text. Escape closes the modal dialog without a button, which
        /// gives DialogResult.Cancel.
        /// </summary>
        private void copyMessageText(object sender, KeyEventArgs e) {
            if (e.Control &&(e.KeyCode == Keys.C)) {
                // Copies the label text as it is shown, including any text set by setText.
                Clipboard.SetDataObject(lblMessageText.Text);
                return;
            }
            if (e.KeyCode == Keys.Escape) {
                Close();
            }
        } 

        /// <summary>
        /// Keeps the icon as tall as the label so the two stay aligned.
        /// </summary>
        private void setText(string messageText) {
            lblMessageText.Text = messageText;
            picIcon.Height = lblMessageText.Height;
        }

        /// <summary>
        /// Unknown values of messageButtons leave both buttons hidden. The designer creates them
        /// with Visible = false.
        /// </summary>
        private void setButtons(LorlarexMessageBoxButtons messageButtons, string rightButtonText, string leftButtonText) {

            // Each case sets a caption, the DialogResult that a click returns from ShowDialog, and
            // the button's visibility. A button with a DialogResult closes the modal form when it
            // is clicked.
            switch (messageButtons) {
                // OK uses only the right button, so the left one keeps the hidden state it was
                // given at start.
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

                // The copy button has no DialogResult, so clicking it copies the text and keeps
                // the dialog open. Only the right button closes it.
                case LorlarexMessageBoxButtons.YesCopy:
                    btnLeft.Text = "Kopēt";
                    // The handler is added, not assigned. Each Show builds a new form and calls
                    // setButtons once, so one click copies once.
                    btnLeft.Click += new EventHandler(btnLeft_Click);
                    btnLeft.Visible = true;

                    btnRight.Text = "Labi";
                    // Cancel, not OK, so a YesCopy box returns Cancel whenever its right button
                    // closes it.
                    btnRight.DialogResult = DialogResult.Cancel;
                    btnRight.Visible = true;
                    break;
            }

            // Custom captions are applied after the switch so they override the standard ones.
            if (!string.IsNullOrEmpty(rightButtonText)) {
                btnRight.Text = rightButtonText;
            }

            if (!string.IsNullOrEmpty(leftButtonText)) {
                btnLeft.Text = leftButtonText;
            }
        }

        /// <summary>
        /// Builds one row per register field and binds the visible rows to the grid. The fullObject
        /// must be of the type formType names. Otherwise the "as" cast yields null and the next
        /// line throws.
        /// </summary>
        private void SetCheckBox(object fullObject,bool nameIsempty, PartnerFormType formType)
        {
            // Only Firmas and Lursoft are handled. Any other formType leaves _cb as it was and the
            // grid unbound.
            switch (formType)
            {
                case PartnerFormType.Firmas:
                    {
                        var firmasFullObject = fullObject as FirmasFullObject;
                        // The array length comes from the register object's print fields. Here it
                        // must be at least 15, since slot 14 is assigned.
                        _cb = new PartnerEditLorlarexCollationObject[firmasFullObject.GetObjectArrayPrintString().Count()];

                        // Assignment order does not matter; only the index fixes a row's meaning.
                        // Rows with Visible = false never reach the grid but keep IsSelected =
                        // true.
                        _cb[12] = new PartnerEditLorlarexCollationObject { Name = "Statuss:", LorlarexField = lorlarexPartnerData[12], FirmasField = firmasFullObject.Statuss, IsSelected = true, Visible = true };
                        _cb[0] = new PartnerEditLorlarexCollationObject {Name = "Nosaukums:", LorlarexField = lorlarexPartnerData[0], FirmasField = firmasFullObject.Name, IsSelected = true, Visible = true};
                        // Slot 1 is hidden. ResultCheckEdits derives its result from the name
                        // tick, not from this row.
                        _cb[1] = new PartnerEditLorlarexCollationObject { Name = "Uzņēmuma tips:", LorlarexField = lorlarexPartnerData[1], FirmasField = firmasFullObject.NType, IsSelected = true, Visible = false };
                        _cb[2] = new PartnerEditLorlarexCollationObject { Name = "Reģ.Nr.:", LorlarexField = lorlarexPartnerData[2], FirmasField = firmasFullObject.RegNr, IsSelected = true, Visible = true };
                        _cb[3] = new PartnerEditLorlarexCollationObject {Name = "Telefons:", LorlarexField = lorlarexPartnerData[3], FirmasField = firmasFullObject.Phone, IsSelected = true, Visible = true};
                        _cb[6] = new PartnerEditLorlarexCollationObject {Name = "Adrese - adrese:", LorlarexField = lorlarexPartnerData[6], FirmasField = firmasFullObject.Address, IsSelected = true, Visible = true};
                        _cb[7] = new PartnerEditLorlarexCollationObject {Name = "Adrese - pilsēta:", LorlarexField = lorlarexPartnerData[7], FirmasField = firmasFullObject.City, IsSelected = true, Visible = true};
                        _cb[11] = new PartnerEditLorlarexCollationObject {Name = "Adrese - pagasts:", LorlarexField = lorlarexPartnerData[11], FirmasField = firmasFullObject.Parish, IsSelected = true, Visible = true};
                        _cb[8] = new PartnerEditLorlarexCollationObject { Name = "Adrese - pasta indekss:", LorlarexField = lorlarexPartnerData[8], FirmasField = firmasFullObject.Index, IsSelected = true, Visible = true };
                        _cb[9] = new PartnerEditLorlarexCollationObject { Name = "Reģions:", LorlarexField = lorlarexPartnerData[9], FirmasField = firmasFullObject.Region, IsSelected = true, Visible = true };
                        _cb[4] = new PartnerEditLorlarexCollationObject {Name = "E-pasts:", LorlarexField = lorlarexPartnerData[4], FirmasField = firmasFullObject.EMail, IsSelected = true, Visible = true};
                        _cb[5] = new PartnerEditLorlarexCollationObject {Name = "Web adrese:", LorlarexField = lorlarexPartnerData[5], FirmasField = firmasFullObject.WebPage, IsSelected = true, Visible = true};
                        _cb[10] = new PartnerEditLorlarexCollationObject {Name = "PVN reģistrācijas numurs:", LorlarexField = lorlarexPartnerData[10], FirmasField = firmasFullObject.PVN, IsSelected = true, Visible = true};
                        _cb[13] = new PartnerEditLorlarexCollationObject { Name = "PVN anulēts:", LorlarexField = lorlarexPartnerData[13], FirmasField = firmasFullObject.PVNCanceled, IsSelected = true, Visible = true };
                        // Slot 14 is hidden too. Its result comes from the status tick in slot 12
                        // and from the stored Firmas object's StatusDate, not from this row's
                        // FirmasField.
                        _cb[14] = new PartnerEditLorlarexCollationObject { Name = "Statusa datums:", LorlarexField = lorlarexPartnerData[14], FirmasField = firmasFullObject.StatusDate, IsSelected = true, Visible = false };
                        // The catch only rethrows, so a binding failure reaches the caller of Show
                        // and the dialog never opens.
                        try
                        {
                            // The grid gets a deferred query over _cb. Each rebind re-reads the
                            // same row objects, so ticks made in the grid land directly in _cb.
                            // The predicate touches every slot, so a null slot throws when the
                            // grid enumerates it.
                            grdFirmas.DataSource = _cb.Where(u => u.Visible == true);
                        }
                        catch
                        {
                            throw;
                        }
                    }
                    break;
                case PartnerFormType.Lursoft:
                    {
                        var lursoftFullObject = fullObject as LursoftFullObject;
                        // The length again comes from the register object's print fields. Slots 0
                        // to 13 are filled below, so it must be at least 14.
                        int objectCount = lursoftFullObject.GetObjectArrayPrintString().Count();
                        _cb = new PartnerEditLorlarexCollationObject[objectCount];
                        _cb = new PartnerEditLorlarexCollationObject[objectCount];

                        // The designer captions this column for Firmas. Lursoft values share the
                        // same FirmasField property, so only the header changes.
                        grdViewLursoft.Columns["FirmasField"].Caption = "Lursoft.lv";

                        // Fields that Lursoft does not supply are hidden with an empty value.
                        // Since they stay ticked, they still produce empty entries in
                        // ResultCheckEdits.
                        _cb[12] = new PartnerEditLorlarexCollationObject { Name = "Statuss:", LorlarexField = lorlarexPartnerData[12], FirmasField = "", IsSelected = true, Visible = false };
                        // Seven rows are visible for Lursoft: Name, RegNr, Phone, Address, City,
                        // Index and Region, in slots 0, 2, 3, 6, 7, 8 and 9.
                        _cb[0] = new PartnerEditLorlarexCollationObject { Name = "Nosaukums:", LorlarexField = lorlarexPartnerData[0], FirmasField = lursoftFullObject.Name, IsSelected = true, Visible = true };
                        _cb[1] = new PartnerEditLorlarexCollationObject { Name = "Uzņēmuma tips:", LorlarexField = lorlarexPartnerData[1], FirmasField = "", IsSelected = true, Visible = false };
                        _cb[2] = new PartnerEditLorlarexCollationObject { Name = "Reģ.Nr.:", LorlarexField = lorlarexPartnerData[2], FirmasField = lursoftFullObject.RegNr, IsSelected = true, Visible = true };
                        _cb[3] = new PartnerEditLorlarexCollationObject { Name = "Telefons:", LorlarexField = lorlarexPartnerData[3], FirmasField = lursoftFullObject.Phone, IsSelected = true, Visible = true };
                        _cb[6] = new PartnerEditLorlarexCollationObject { Name = "Adrese - adrese:", LorlarexField = lorlarexPartnerData[6], FirmasField = lursoftFullObject.Address, IsSelected = true, Visible = true };
                        _cb[7] = new PartnerEditLorlarexCollationObject { Name = "Adrese - pilsēta:", LorlarexField = lorlarexPartnerData[7], FirmasField = lursoftFullObject.City, IsSelected = true, Visible = true };
                        _cb[11] = new PartnerEditLorlarexCollationObject { Name = "Adrese - pagasts:", LorlarexField = lorlarexPartnerData[11], FirmasField = "", IsSelected = true, Visible = false };
                        _cb[8] = new PartnerEditLorlarexCollationObject { Name = "Adrese - pasta indekss:", LorlarexField = lorlarexPartnerData[8], FirmasField = lursoftFullObject.Index, IsSelected = true, Visible = true };
                        _cb[9] = new PartnerEditLorlarexCollationObject { Name = "Reģions:", LorlarexField = lorlarexPartnerData[9], FirmasField = lursoftFullObject.Region, IsSelected = true, Visible = true };
                        _cb[4] = new PartnerEditLorlarexCollationObject { Name = "E-pasts:", LorlarexField = lorlarexPartnerData[4], FirmasField = "", IsSelected = true, Visible = false };
                        _cb[5] = new PartnerEditLorlarexCollationObject { Name = "Web adrese:", LorlarexField = lorlarexPartnerData[5], FirmasField = "", IsSelected = true, Visible = false };
                        _cb[10] = new PartnerEditLorlarexCollationObject { Name = "PVN reģistrācijas numurs:", LorlarexField = lorlarexPartnerData[10], FirmasField = "", IsSelected = true, Visible = false };
                        _cb[13] = new PartnerEditLorlarexCollationObject { Name = "PVN anulēts:", LorlarexField = lorlarexPartnerData[13], FirmasField = "", IsSelected = true, Visible = false };

                        try
                        {
                            // This is the same binding as the Firmas branch. CustomRowFilter then
                            // also hides visible rows whose register value is empty, such as a row
                            // whose Phone is empty.
                            grdFirmas.DataSource = _cb.Where(u => u.Visible == true);
                        }
                        catch
                        {
                            throw;
                        }
                    }
                    break;
            }
        }

        private void PartnerEditLorlarexMessageBox_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only the YesCopy case of setButtons attaches this handler. It copies the message text
        /// and leaves the dialog open, because the left button then has no DialogResult.
        /// </summary>
        private void btnLeft_Click(object sender, EventArgs e) {
            Clipboard.SetDataObject(lblMessageText.Text);
        }

        /// <summary>
        /// The picture is a bitmap made from the matching SystemIcons icon, so it follows the
        /// platform's icon set.
        /// </summary>
        private void setIcon(LorlarexMessageBoxIcon messageIcon) {
            switch (messageIcon) {
                case LorlarexMessageBoxIcon.Error:
                    picIcon.Image = SystemIcons.Error.ToBitmap();
                    break;

                case LorlarexMessageBoxIcon.Exclamation:
                    picIcon.Image = SystemIcons.Exclamation.ToBitmap();
                    break;

                case LorlarexMessageBoxIcon.Information:
                    picIcon.Image = SystemIcons.Information.ToBitmap();
                    break;

                // Without an icon, the label's 45-pixel left padding, which makes room for the
                // icon, drops to 5.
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

                // Any unlisted value falls back to no icon.
                default:
                    // The recursive call ends after one step, because None is a listed case.
                    setIcon(LorlarexMessageBoxIcon.None);
                    break;
            }
        }

        /// <summary>
        /// The designer sets ControlBox to false, so the title-bar close box appears only on
        /// request.
        /// </summary>
        private void showCloseButton() {
            ControlBox = true;
        }

        /// <summary>
        /// The plain message overloads never call SetCheckBox. They leave the grid unbound and
        /// leave the static rows from any earlier collation call untouched.
        /// </summary>
        internal static DialogResult Show(string messageText) {
            PartnerEditLorlarexCollationMessageBox lorlarexCollationMessageBox = new PartnerEditLorlarexCollationMessageBox();
            lorlarexCollationMessageBox.setText(messageText);
            lorlarexCollationMessageBox.setButtons(LorlarexMessageBoxButtons.OK, string.Empty, string.Empty);
            lorlarexCollationMessageBox.setIcon(LorlarexMessageBoxIcon.None);
            // ShowDialog blocks until a button with a DialogResult, Escape or the close box ends
            // the dialog. The form's DialogResult is then read and returned.
            lorlarexCollationMessageBox.ShowDialog();
            return lorlarexCollationMessageBox.DialogResult;
        }

        internal static DialogResult Show(string messageText, string caption) {
            PartnerEditLorlarexCollationMessageBox lorlarexCollationMessageBox = new PartnerEditLorlarexCollationMessageBox();
            lorlarexCollationMessageBox.setText(messageText);
            // Text is the window caption. Overloads without a caption keep the title from
            // InitializeComponent.
            lorlarexCollationMessageBox.Text = caption;
            lorlarexCollationMessageBox.setButtons(LorlarexMessageBoxButtons.OK, string.Empty, string.Empty);
            lorlarexCollationMessageBox.setIcon(LorlarexMessageBoxIcon.None);
            lorlarexCollationMessageBox.ShowDialog();
            return lorlarexCollationMessageBox.DialogResult;
        }

        internal static DialogResult Show(string messageText, string caption, LorlarexMessageBoxButtons messageButtons) {
            PartnerEditLorlarexCollationMessageBox lorlarexCollationMessageBox = new PartnerEditLorlarexCollationMessageBox();
            lorlarexCollationMessageBox.setText(messageText);
            lorlarexCollationMessageBox.Text = caption;
            lorlarexCollationMessageBox.setButtons(messageButtons, string.Empty, string.Empty);
            lorlarexCollationMessageBox.setIcon(LorlarexMessageBoxIcon.None);
            lorlarexCollationMessageBox.ShowDialog();
            return lorlarexCollationMessageBox.DialogResult;
        }

        internal static DialogResult Show(string messageText, string caption, LorlarexMessageBoxIcon messageIcon) {
            PartnerEditLorlarexCollationMessageBox lorlarexCollationMessageBox = new PartnerEditLorlarexCollationMessageBox();
            lorlarexCollationMessageBox.setText(messageText);
            lorlarexCollationMessageBox.Text = caption;
            lorlarexCollationMessageBox.setButtons(LorlarexMessageBoxButtons.OK, string.Empty, string.Empty);
            lorlarexCollationMessageBox.setIcon(messageIcon);
            lorlarexCollationMessageBox.ShowDialog();
            return lorlarexCollationMessageBox.DialogResult;
        }

        internal static DialogResult Show(string messageText, LorlarexMessageBoxButtons messageButtons) {
            PartnerEditLorlarexCollationMessageBox lorlarexCollationMessageBox = new PartnerEditLorlarexCollationMessageBox();
            lorlarexCollationMessageBox.setText(messageText);
            lorlarexCollationMessageBox.setButtons(messageButtons, string.Empty, string.Empty);
            lorlarexCollationMessageBox.setIcon(LorlarexMessageBoxIcon.None);
            lorlarexCollationMessageBox.ShowDialog();
            return lorlarexCollationMessageBox.DialogResult;
        }

        internal static DialogResult Show(string messageText, LorlarexMessageBoxIcon messageIcon) {
            PartnerEditLorlarexCollationMessageBox lorlarexCollationMessageBox = new PartnerEditLorlarexCollationMessageBox();
            lorlarexCollationMessageBox.setText(messageText);
            lorlarexCollationMessageBox.setButtons(LorlarexMessageBoxButtons.OK, string.Empty, string.Empty);
            lorlarexCollationMessageBox.setIcon(messageIcon);
            lorlarexCollationMessageBox.ShowDialog();
            return lorlarexCollationMessageBox.DialogResult;
        }

        internal static DialogResult Show(string messageText, string caption, LorlarexMessageBoxButtons messageButtons, LorlarexMessageBoxIcon messageIcon) {
            PartnerEditLorlarexCollationMessageBox lorlarexCollationMessageBox = new PartnerEditLorlarexCollationMessageBox();
            lorlarexCollationMessageBox.setText(messageText);
            lorlarexCollationMessageBox.Text = caption;
            lorlarexCollationMessageBox.setButtons(messageButtons, string.Empty, string.Empty);
            lorlarexCollationMessageBox.setIcon(messageIcon);
            lorlarexCollationMessageBox.ShowDialog();
            return lorlarexCollationMessageBox.DialogResult;
        }

        /// <summary>
        /// This matches the four-argument overload with caption, buttons and icon, but takes icon
        /// and buttons in the other order, so either argument order compiles.
        /// </summary>
        internal static DialogResult Show(string messageText, string caption, LorlarexMessageBoxIcon messageIcon,
            LorlarexMessageBoxButtons messageButtons) {
            PartnerEditLorlarexCollationMessageBox lorlarexCollationMessageBox = new PartnerEditLorlarexCollationMessageBox();
            lorlarexCollationMessageBox.setText(messageText);
            lorlarexCollationMessageBox.Text = caption;
            lorlarexCollationMessageBox.setButtons(messageButtons, string.Empty, string.Empty);
            lorlarexCollationMessageBox.setIcon(messageIcon);
            lorlarexCollationMessageBox.ShowDialog();
            return lorlarexCollationMessageBox.DialogResult;
        }

        internal static DialogResult Show(string messageText, LorlarexMessageBoxButtons messageButtons, LorlarexMessageBoxIcon messageIcon) {
            PartnerEditLorlarexCollationMessageBox lorlarexCollationMessageBox = new PartnerEditLorlarexCollationMessageBox();
            lorlarexCollationMessageBox.setText(messageText);
            lorlarexCollationMessageBox.setButtons(messageButtons, string.Empty, string.Empty);
            lorlarexCollationMessageBox.setIcon(messageIcon);
            lorlarexCollationMessageBox.ShowDialog();
            return lorlarexCollationMessageBox.DialogResult;
        }

        /// <summary>
        /// This is the only overload that builds the tick rows. Read ResultCheckEdits after it
        /// returns.
        /// </summary>
        internal static DialogResult Show(string messageText, LorlarexMessageBoxButtons messageButtons, LorlarexMessageBoxIcon messageIcon, object lorlarexFullObject, bool nameIsempty, string[] lorlarexPartnerData, PartnerFormType formType) {
            PartnerEditLorlarexCollationMessageBox lorlarexCollationMessageBox = new PartnerEditLorlarexCollationMessageBox();

            // The two ifs exclude each other. For any other formType, the stored Firmas object
            // keeps its value from an earlier call.
            if (formType == PartnerFormType.Firmas)
            {
                // An object of the wrong type gives null here. SetCheckBox then throws, so the
                // dialog never opens.
                PartnerEditFirmasMesageBoxFirmasFullObject = lorlarexFullObject as FirmasFullObject;
            }
            if (formType == PartnerFormType.Lursoft)
            {
                partnerEditLursoftMesageBoxLursoftFullObject = lorlarexFullObject as LursoftFullObject;
                PartnerEditFirmasMesageBoxFirmasFullObject = null;
            }

            
            // The static data must be set before SetCheckBox, which reads LorlarexPartnerData and
            // the name flag.
            LorlarexPartnerData = lorlarexPartnerData;
            lorlarexCollationMessageBox.setText(messageText);
            lorlarexCollationMessageBox.setButtons(messageButtons, string.Empty, string.Empty);
            lorlarexCollationMessageBox.setIcon(messageIcon);
            NameIsempty = nameIsempty;
            lorlarexCollationMessageBox.SetCheckBox(lorlarexFullObject, nameIsempty, formType);
            
            // The ticks are made while the dialog is open. The returned result tells the caller
            // whether to act on ResultCheckEdits, which can be read whichever button closed the
            // dialog.
            lorlarexCollationMessageBox.ShowDialog();
            return lorlarexCollationMessageBox.DialogResult;
        }

        /// <summary>
        /// This matches the overload that takes buttons before icon; only the parameter order
        /// differs.
        /// </summary>
        internal static DialogResult Show(string messageText, LorlarexMessageBoxIcon messageIcon, LorlarexMessageBoxButtons messageButtons) {
            PartnerEditLorlarexCollationMessageBox lorlarexCollationMessageBox = new PartnerEditLorlarexCollationMessageBox();
            lorlarexCollationMessageBox.setText(messageText);
            lorlarexCollationMessageBox.setButtons(messageButtons, string.Empty, string.Empty);
            lorlarexCollationMessageBox.setIcon(messageIcon);
            lorlarexCollationMessageBox.ShowDialog();
            return lorlarexCollationMessageBox.DialogResult;
        }

        internal static DialogResult Show(string messageText, LorlarexMessageBoxButtons messageButtons, LorlarexMessageBoxIcon messageIcon,
            string rightButtonText, string leftButtonText, bool showCloseButton) {
            PartnerEditLorlarexCollationMessageBox lorlarexCollationMessageBox = new PartnerEditLorlarexCollationMessageBox();
            lorlarexCollationMessageBox.DialogResult = DialogResult.Cancel;
            lorlarexCollationMessageBox.setText(messageText);
            lorlarexCollationMessageBox.setButtons(messageButtons, rightButtonText, leftButtonText);
            lorlarexCollationMessageBox.setIcon(messageIcon);
            // With showCloseButton set, the title-bar close box can also end the dialog, and
            // closing it that way yields Cancel.
            if (showCloseButton) {
                lorlarexCollationMessageBox.showCloseButton();
            }
            lorlarexCollationMessageBox.ShowDialog();
            return lorlarexCollationMessageBox.DialogResult;
        }

        internal static DialogResult Show(string messageText, string caption, LorlarexMessageBoxButtons messageButtons, LorlarexMessageBoxIcon messageIcon, string rightButtonText, string leftButtonText, bool showCloseButton)
        {
            PartnerEditLorlarexCollationMessageBox lorlarexCollationMessageBox = new PartnerEditLorlarexCollationMessageBox();
            lorlarexCollationMessageBox.DialogResult = DialogResult.Cancel;
            lorlarexCollationMessageBox.Text = caption;
            lorlarexCollationMessageBox.setText(messageText);
            lorlarexCollationMessageBox.setButtons(messageButtons, rightButtonText, leftButtonText);
            lorlarexCollationMessageBox.setIcon(messageIcon);
            if (showCloseButton)
            {
                lorlarexCollationMessageBox.showCloseButton();
            }
            lorlarexCollationMessageBox.ShowDialog();
            return lorlarexCollationMessageBox.DialogResult;
        }

        /// <summary>
        /// Hides any row whose register value is empty, so it cannot be ticked in the grid. It
        /// still counts as selected, but its value is empty.
        /// </summary>
        private void grdViewLursoft_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            // With no data rows, the event is left unhandled, so the view applies its own
            // filtering.
            if (grdViewLursoft.DataRowCount > 0)
            {
                // ListSourceRow indexes the bound list, which holds only rows with Visible = true.
                // It is turned into a row handle before FirmasField is read.
                if (string.IsNullOrEmpty((grdViewLursoft.GetRowCellValue(grdViewLursoft.GetRowHandle(e.ListSourceRow), grdViewLursoft.Columns["FirmasField"])).ToString()))
                {
                    e.Visible = false;
                    e.Handled = true;
                    return;
                }

                // Handled = true makes the view use e.Visible for this row instead of its own
                // filter.
                e.Visible = true; e.Handled = true;
            }
        }

        /// <summary>
        /// Rebinding shows tick changes made in code on other rows, and it resets focus, so the
        /// saved row is focused again. Errors here are swallowed, leaving the grid as it was.
        /// </summary>
        private void RefreshGridData()
        {
            try
            {
                // The source is set to null first and then to a new query, so the grid re-reads
                // every row from _cb, including ticks changed in code.
                grdFirmas.DataBindings.Clear();
                grdFirmas.DataSource = null;
                grdFirmas.DataSource = _cb.Where(u => u.Visible == true);
                // currentRow is the handle saved by CellValueChanging. Handles count only the rows
                // shown, so the same row is found again as long as the filter hides the same rows
                // after the rebind.
                grdViewLursoft.FocusedRowHandle = currentRow;
            }
            catch (Exception)
            {
                // ignored
            }
        }
        /// <summary>
        /// Static, so RefreshGridData can restore focus to the row being edited.
        /// </summary>
        private static int currentRow;
        /// <summary>
        /// This runs before the edit is committed, and e.Value holds the new tick state. Row
        /// handles count only the visible rows, not _cb slots, so rows are matched by their Name
        /// caption.
        /// </summary>
        private void grdViewLursoft_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            currentRow = e.RowHandle;
            // The name is slot 0, and the query keeps array order, so it is always the first row.
            // While the partner has no name, any change to this row sets it back to ticked.
            if (e.RowHandle == 0)
            {
                // This reads the static backing field that the collation Show set before the grid
                // was bound.
                if (nameIsempty)
                {
                    // The custom filter hides the name row when its register value is empty, and
                    // row 0 is then a different row, so the caption is checked as well.
                    if ((grdViewLursoft.GetRowCellValue(e.RowHandle, "Name")).ToString() == "Nosaukums:")
                    {
                        // The tick is written into _cb first, and the grid is then rebound so it
                        // shows the restored tick.
                        _cb[0].IsSelected = true;
                        RefreshGridData();
                    }
                }
            }

            // Address parts depend on the street address. Unticking the address unticks city,
            // index, region and parish. Ticking any of those four ticks the address.
            if (_cb[6] != null)
            {
                // Rows are told apart by the caption in the Name column, so these strings must
                // match the captions set in SetCheckBox exactly.
                if ((grdViewLursoft.GetRowCellValue(e.RowHandle, "Name")).ToString() == "Adrese - adrese:")
                {
                    // The edited row's own slot is set as well, and the grid is then rebound from
                    // _cb.
                    if ((bool) e.Value == false)
                    {
                        // Slots 7, 9, 8 and 11 are cleared in _cb even when their rows are hidden.
                        // In the Lursoft case, for example, parish is hidden and is still cleared.
                        _cb[7].IsSelected = false;
                        _cb[9].IsSelected = false;
                        _cb[8].IsSelected = false;
                        _cb[11].IsSelected = false;

                        (_cb.Where(u => u.Name == "Adrese - adrese:").ToList())[0].IsSelected = false;

                        RefreshGridData();
                    }
                }

                // Ticking one dependent part ticks slot 6 as well. Unticking one, for example the
                // city, leaves the address and the other parts as they are.
                if ((grdViewLursoft.GetRowCellValue(e.RowHandle, "Name")).ToString() == "Adrese - pilsēta:" ||
                    (grdViewLursoft.GetRowCellValue(e.RowHandle, "Name")).ToString() == "Adrese - pasta indekss:" ||
                        (grdViewLursoft.GetRowCellValue(e.RowHandle, "Name")).ToString() == "Reģions:"  ||
                            (grdViewLursoft.GetRowCellValue(e.RowHandle, "Name")).ToString() == "Adrese - pagasts:")
                {
                    // Setting the edited slot here makes the rebind show the new tick, since the
                    // edit is not yet committed.
                    if ((bool) e.Value)
                    {
                        _cb[6].IsSelected = true;
                        if((grdViewLursoft.GetRowCellValue(e.RowHandle, "Name")).ToString() == "Adrese - pilsēta:")
                        {
                            _cb[7].IsSelected = true;
                        }
                        if((grdViewLursoft.GetRowCellValue(e.RowHandle, "Name")).ToString() == "Adrese - pasta indekss:")
                        {
                            _cb[8].IsSelected = true;
                        }
                        if((grdViewLursoft.GetRowCellValue(e.RowHandle, "Name")).ToString() == "Reģions:")
                        {
                            _cb[9].IsSelected = true;
                        }
                        if((grdViewLursoft.GetRowCellValue(e.RowHandle, "Name")).ToString() == "Adrese - pagasts:")
                        {
                            _cb[11].IsSelected = true;
                        }
                        (_cb.Where(u => u.Name == "Adrese - adrese:").ToList())[0].IsSelected = true;

                        RefreshGridData();
                    }
                }

            }
        }

        #region Designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblMessageText;
        public DevExpress.XtraEditors.SimpleButton btnLeft;
        public DevExpress.XtraEditors.SimpleButton btnRight;
        public DevExpress.XtraEditors.PictureEdit picIcon;
        private System.Windows.Forms.ImageList iconList;
        private System.Windows.Forms.Panel pnlButtonContainer;
        /// <summary>
        /// Despite its name, this grid shows the rows for either register.
        /// </summary>
        public DevExpress.XtraGrid.GridControl grdFirmas;
        /// <summary>
        /// This is the grid's only view, used for both registers. InitializeComponent attaches its
        /// CellValueChanging and CustomRowFilter handlers.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView grdViewLursoft;
        /// <summary>
        /// Column names differ from their bindings. colRegNr shows Name, colName is the IsSelected
        /// tick box, colAddress shows FirmasField, and gridColumn1 shows LorlarexField.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colRegNr;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colVirtualID;
        private DevExpress.XtraGrid.Columns.GridColumn colMonitoring;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repChkIsDefault;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTxtVatNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLokCountryCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repTxtVatNoId;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit reptxtRegNr;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;

        /// <summary>
        /// Disposes the component container, which owns iconList, before the base form disposes its
        /// controls.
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
        /// The message label fills the top, the grid and button panel dock at the bottom, and the
        /// form sizes itself around them. The form is centred on the screen, always on top and has
        /// no control box. Only the IsSelected column is editable; the Name, FirmasField and
        /// LorlarexField columns are read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartnerEditLorlarexCollationMessageBox));
            this.lblMessageText = new System.Windows.Forms.Label();
            this.btnLeft = new DevExpress.XtraEditors.SimpleButton();
            this.btnRight = new DevExpress.XtraEditors.SimpleButton();
            this.picIcon = new DevExpress.XtraEditors.PictureEdit();
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.pnlButtonContainer = new System.Windows.Forms.Panel();
            this.grdFirmas = new DevExpress.XtraGrid.GridControl();
            this.grdViewLursoft = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRegNr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repChkIsDefault = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVirtualID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMonitoring = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repTxtVatNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repLokCountryCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repTxtVatNoId = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemRadioGroup2 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.reptxtRegNr = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon.Properties)).BeginInit();
            this.pnlButtonContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFirmas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewLursoft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repChkIsDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtVatNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repLokCountryCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtVatNoId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reptxtRegNr)).BeginInit();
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
            this.lblMessageText.Size = new System.Drawing.Size(338, 45);
            this.lblMessageText.TabIndex = 0;
            this.lblMessageText.Text = "Vēlaties ierakstīt šo informāciju partnera kartiņā:";
            this.lblMessageText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnLeft
            // 
            this.btnLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLeft.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.btnLeft.Appearance.Options.UseFont = true;
            this.btnLeft.Location = new System.Drawing.Point(394, 16);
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
            this.btnRight.Location = new System.Drawing.Point(487, 16);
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
            this.pnlButtonContainer.Location = new System.Drawing.Point(15, 120);
            this.pnlButtonContainer.Name = "pnlButtonContainer";
            this.pnlButtonContainer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlButtonContainer.Size = new System.Drawing.Size(577, 45);
            this.pnlButtonContainer.TabIndex = 10;
            // 
            // grdFirmas
            // 
            this.grdFirmas.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grdFirmas.Location = new System.Drawing.Point(15, -64);
            this.grdFirmas.MainView = this.grdViewLursoft;
            this.grdFirmas.Name = "grdFirmas";
            this.grdFirmas.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repChkIsDefault,
            this.repositoryItemComboBox1,
            this.repositoryItemRadioGroup1,
            this.repTxtVatNo,
            this.repLokCountryCode,
            this.repTxtVatNoId,
            this.repositoryItemRadioGroup2,
            this.reptxtRegNr,
            this.repositoryItemCheckEdit1});
            this.grdFirmas.Size = new System.Drawing.Size(577, 184);
            this.grdFirmas.TabIndex = 1011;
            this.grdFirmas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewLursoft});
            // 
            // grdViewLursoft
            // 
            this.grdViewLursoft.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRegNr,
            this.colName,
            this.colAddress,
            this.colVirtualID,
            this.colMonitoring,
            this.gridColumn1});
            this.grdViewLursoft.GridControl = this.grdFirmas;
            this.grdViewLursoft.Name = "grdViewLursoft";
            this.grdViewLursoft.OptionsCustomization.AllowFilter = false;
            this.grdViewLursoft.OptionsDetail.EnableMasterViewMode = false;
            this.grdViewLursoft.OptionsMenu.EnableColumnMenu = false;
            this.grdViewLursoft.OptionsView.RowAutoHeight = true;
            this.grdViewLursoft.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.grdViewLursoft.OptionsView.ShowGroupPanel = false;
            this.grdViewLursoft.PreviewLineCount = 2;
            this.grdViewLursoft.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.grdViewLursoft.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.grdViewLursoft_CellValueChanging);
            this.grdViewLursoft.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.grdViewLursoft_CustomRowFilter);
            // 
            // colRegNr
            // 
            this.colRegNr.Caption = "Lauki";
            this.colRegNr.FieldName = "Name";
            this.colRegNr.MaxWidth = 130;
            this.colRegNr.MinWidth = 130;
            this.colRegNr.Name = "colRegNr";
            this.colRegNr.OptionsColumn.AllowEdit = false;
            this.colRegNr.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colRegNr.OptionsColumn.AllowMove = false;
            this.colRegNr.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colRegNr.OptionsColumn.ReadOnly = true;
            this.colRegNr.Visible = true;
            this.colRegNr.VisibleIndex = 1;
            this.colRegNr.Width = 130;
            // 
            // colName
            // 
            this.colName.Caption = " ";
            this.colName.ColumnEdit = this.repChkIsDefault;
            this.colName.FieldName = "IsSelected";
            this.colName.MaxWidth = 40;
            this.colName.MinWidth = 40;
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowMove = false;
            this.colName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colName.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 40;
            // 
            // repChkIsDefault
            // 
            this.repChkIsDefault.AutoHeight = false;
            this.repChkIsDefault.Caption = "Check";
            this.repChkIsDefault.Name = "repChkIsDefault";
            this.repChkIsDefault.NullText = "false";
            // 
            // colAddress
            // 
            this.colAddress.Caption = "Firmas.lv";
            this.colAddress.FieldName = "FirmasField";
            this.colAddress.Name = "colAddress";
            this.colAddress.OptionsColumn.AllowEdit = false;
            this.colAddress.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAddress.OptionsColumn.AllowMove = false;
            this.colAddress.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAddress.OptionsColumn.ReadOnly = true;
            this.colAddress.Visible = true;
            this.colAddress.VisibleIndex = 2;
            this.colAddress.Width = 194;
            // 
            // colVirtualID
            // 
            this.colVirtualID.Caption = "VirtualID";
            this.colVirtualID.FieldName = "VirtualID";
            this.colVirtualID.Name = "colVirtualID";
            this.colVirtualID.OptionsColumn.AllowMove = false;
            // 
            // colMonitoring
            // 
            this.colMonitoring.Caption = "Monitorings";
            this.colMonitoring.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colMonitoring.FieldName = "Monitoring";
            this.colMonitoring.Name = "colMonitoring";
            this.colMonitoring.OptionsColumn.AllowMove = false;
            this.colMonitoring.Width = 85;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Check";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Lorlarex";
            this.gridColumn1.FieldName = "LorlarexField";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 3;
            this.gridColumn1.Width = 350;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            "asd",
            "ad",
            "asd",
            "asd",
            "asd",
            "asd"});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            // 
            // repTxtVatNo
            // 
            this.repTxtVatNo.AutoHeight = false;
            this.repTxtVatNo.MaxLength = 50;
            this.repTxtVatNo.Name = "repTxtVatNo";
            // 
            // repLokCountryCode
            // 
            this.repLokCountryCode.AutoHeight = false;
            this.repLokCountryCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repLokCountryCode.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CountryCode", 39, "Name1")});
            this.repLokCountryCode.DisplayMember = "CountryCode";
            this.repLokCountryCode.Name = "repLokCountryCode";
            this.repLokCountryCode.NullText = "";
            this.repLokCountryCode.PopupWidth = 39;
            this.repLokCountryCode.ShowFooter = false;
            this.repLokCountryCode.ShowHeader = false;
            this.repLokCountryCode.ValueMember = "CountryID";
            // 
            // repTxtVatNoId
            // 
            this.repTxtVatNoId.AutoHeight = false;
            this.repTxtVatNoId.Name = "repTxtVatNoId";
            // 
            // repositoryItemRadioGroup2
            // 
            this.repositoryItemRadioGroup2.Name = "repositoryItemRadioGroup2";
            // 
            // reptxtRegNr
            // 
            this.reptxtRegNr.AutoHeight = false;
            this.reptxtRegNr.Name = "reptxtRegNr";
            // 
            // PartnerEditLorlarexCollationMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(607, 170);
            this.ControlBox = false;
            this.Controls.Add(this.grdFirmas);
            this.Controls.Add(this.picIcon);
            this.Controls.Add(this.lblMessageText);
            this.Controls.Add(this.pnlButtonContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PartnerEditLorlarexCollationMessageBox";
            this.Padding = new System.Windows.Forms.Padding(15, 10, 15, 5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Veltras Lorlarex";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.picIcon.Properties)).EndInit();
            this.pnlButtonContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFirmas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewLursoft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repChkIsDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtVatNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repLokCountryCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repTxtVatNoId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reptxtRegNr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
