/*
 * Supplies per-row editors for a tree of filter settings. For dimension rows it builds a popup
 * with two cascading dimension lookups and a toggle. The tree's cell-edit event picks an editor
 * from the caption in the parent node's column 0. The dimension popup's controls write straight
 * into the focused node's column 4 value, an object read by reflection through strValue1,
 * strValue2 and floValue1; each change replaces that object with a new one that keeps the other
 * two values. When the popup closes, those values are turned into display text in column 0 and
 * passed to the cell-changed handler.
 */
using Lorlarex.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Lorlarex.InteropUC.Controls;

namespace Lorlarex.InteropUC.Content
{
    internal partial class ccVatSpecification : XtraUserControl
    {

        /// <summary>
        /// Chooses the editor for a cell from the caption of its parent node, so each child row is
        /// edited according to the setting group it belongs to.
        /// </summary>
        private void tlSimple_GetCustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
        {

            // Root nodes have no parent and keep the tree's default editor.
            var nodeName = (e.Node.ParentNode == null ? null : e.Node.ParentNode.GetValue(0));
            if (nodeName != null)
            {
                // Captions are matched exactly, including case; any caption not listed also keeps
                // the default editor.
                switch (nodeName.ToString())
                {
                    case "Dokumenta tips":
                        e.RepositoryItem = cboDocumentTypeList;
                        break;
                    case "Partneris":
                        e.RepositoryItem = cboPartnerList;
                        break;
                    case "Dokumenta grupa":
                        e.RepositoryItem = cboDocumentGroup;
                        break;
                    case "Partnera tips":
                        e.RepositoryItem = cboPartnerTypeList;
                        break;
                    case "Dimensija (kontējuma)":
                        // Unlike the other cases, which reuse one shared repository item,
                        // dimension rows get a newly built popup on each call, preloaded from this
                        // node's stored values.
                        e.RepositoryItem = getPopUp(e.Node);
                        break;
                    case "Dokumenta valūta":
                        e.RepositoryItem = cboCurrency;
                        break;
                    case "Kontējuma valūta":
                        e.RepositoryItem = cboCurrency;
                        break;
                    case "Budžeta pozīcijas kods":
                        e.RepositoryItem = cboBudgetItem;
                        break;
                    case "Budžeta pozīcijas nosaukums":
                        e.RepositoryItem = cboBudgetItemName;
                        break;
                    case "Partnera nodokļu maksātāja statuss":
                        e.RepositoryItem = cboPartnerTypeTax;
                        break;
                    case "PVN likme":
                        e.RepositoryItem = cboTaxType;
                        break;
                    case "Uzņēmuma PVN valsts reģions":
                        e.RepositoryItem = cboCountryRegion;
                        break;
                    case "Partnera PVN valsts reģions":
                        e.RepositoryItem = cboCountryRegion;
                        break;
                    case "Juridiska p/fiziska p/darbinieks":
                        e.RepositoryItem = cboPersonType;
                        break;
                    case "Partnera PVN valsts":
                        e.RepositoryItem = cboCountry;
                        break;
                    case "Uzņēmuma PVN valsts":
                        e.RepositoryItem = cboCountry;
                        break;
                }
            }

        }



        /// <summary>
        /// Builds a popup editor from the node's column 4 object: a top-level dimension lookup, a
        /// second lookup limited to that dimension's children, and a toggle for floValue1.
        /// </summary>
        private RepositoryItem getPopUp(TreeListNode treeListNode)
        {
            // The column 4 object must expose strValue1, strValue2 and floValue1, and a non-null
            // floValue1 must be a boxed double for the cast below.
            var _x = treeListNode.GetValue(4);
            Type mytype = _x.GetType();
            string strValue1 = mytype.GetProperty("strValue1").GetValue(_x, null) == null ? "" : mytype.GetProperty("strValue1").GetValue(_x, null).ToString();
            string strValue2 = mytype.GetProperty("strValue2").GetValue(_x, null) == null ? "" : mytype.GetProperty("strValue2").GetValue(_x, null).ToString();
            // Only floValue1 equal to -1 turns the toggle on; for example, 0 or null leaves it
            // off.
            bool addExtraDims = mytype.GetProperty("floValue1").GetValue(_x, null) == null ? false : (double)mytype.GetProperty("floValue1").GetValue(_x, null) == -1 ? true : false;
            RepositoryItemPopupContainerEdit edit = new RepositoryItemPopupContainerEdit() { PopupControl = new PopupContainerControl() };
            edit.PopupFormSize = new System.Drawing.Size(375 - 40, 12);
            edit.PopupBorderStyle = PopupBorderStyles.NoBorder;
            edit.PopupSizeable = false;
            edit.ShowPopupCloseButton = false;
            edit.CloseUp += PopupControl_Leave;

            // Both lookup fields are replaced on every call, so the change handlers work through
            // their sender and the focused node rather than these fields.
            this.firstDropdown = new LookUpEdit();
            firstDropdown.Properties.Columns.Add(new LookUpColumnInfo("Code"));
            firstDropdown.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            // Top-level dimensions are those with a Code shorter than two characters, excluding
            // "-"; the lookup shows Name and stores Location.
            firstDropdown.Properties.DataSource = dataConn.Dimension
                .Where(d => d.Code.Length < 2 && d.Code != "-")
                .Select(d => new { d.Location, d.Name }).ToList();
            firstDropdown.Properties.DisplayMember = "Name";
            firstDropdown.Properties.ValueMember = "Location";
            firstDropdown.Properties.Columns[1].Caption = " ";
            // Preselects the stored first choice, or an empty string when none is stored.
            firstDropdown.EditValue = strValue1;
            firstDropdown.Properties.Columns[0].Visible = false;
            firstDropdown.EditValueChanged += firstDropdown_EditValueChanged;

            this.secondDropdown = new LookUpEdit();
            secondDropdown.Properties.Columns.Add(new LookUpColumnInfo("Code"));
            secondDropdown.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            // With no first choice, the second lookup gets no data source until one is picked in
            // the first.
            if (!string.IsNullOrEmpty(strValue1))
            {
                // Children are dimensions with a Code of two or more characters whose Location
                // begins with the parent's Location; for example, parent Location "A" matches "A1"
                // and "A10".
                secondDropdown.Properties.DataSource = dataConn.Dimension
                                .Where(d => d.Code.Length >= 2 && d.Location.StartsWith(strValue1))
                                .Select(d => new { d.Location, d.Name }).ToList();
            }


            secondDropdown.Properties.DisplayMember = "Name";
            secondDropdown.Properties.ValueMember = "Location";
            secondDropdown.Properties.NullText = " ";
            secondDropdown.EditValue = strValue2;
            secondDropdown.Properties.Columns[0].Visible = false;
            secondDropdown.Properties.Columns[1].Caption = " ";
            secondDropdown.EditValueChanged += secondDropdown_EditValueChanged;

            // Any exception while creating the switch or placing and adding the controls is
            // discarded, and the editor is still returned.
            try
            {
                var myToggleSwitch = new DevExpress.XtraEditors.ToggleSwitch();
                myToggleSwitch.LookAndFeel.UseDefaultLookAndFeel = false;
                myToggleSwitch.IsOn = addExtraDims;
                myToggleSwitch.Properties.OnText = "Puspix";
                myToggleSwitch.Properties.OffText = "Tuk.pix";
                myToggleSwitch.Width = 95;
                myToggleSwitch.EditValueChanged += LastToggleSwitch_EditValueChanged;

                // Lays the three controls out in one row: the first lookup moved 5 pixels down,
                // the second directly to its right, and the switch to the right of that, 2 pixels
                // higher.
                firstDropdown.Location = new System.Drawing.Point(firstDropdown.Location.X, firstDropdown.Location.Y + 5);
                secondDropdown.Location = new System.Drawing.Point(firstDropdown.Location.X + firstDropdown.Width, firstDropdown.Location.Y);
                myToggleSwitch.Location = new System.Drawing.Point(secondDropdown.Location.X + secondDropdown.Width, secondDropdown.Location.Y - 2);

                // The add order matters: firstDropdown_EditValueChanged finds the second lookup as
                // the popup's control at index 1.
                edit.PopupControl.Controls.Add(firstDropdown);
                edit.PopupControl.Controls.Add(secondDropdown);
                edit.PopupControl.Controls.Add(myToggleSwitch);
            }
            catch (Exception) { }
            edit.BestFitWidth = 1;
            return edit;
        }

        /// <summary>
        /// Runs when the popup closes. It turns the focused node's stored choices into a caption
        /// and pushes it through the tree's cell-changed handler.
        /// </summary>
        private void PopupControl_Leave(object sender, EventArgs e)
        {
            if (sender != null)
            {
                var focusedNode = ucFilter.tlSimple.FocusedNode;
                if (focusedNode != null)
                {
                    var _x = focusedNode.GetValue(4);
                    Type mytype = _x.GetType();

                    object strValue11 = mytype.GetProperty("strValue1").GetValue(_x, null);
                    object strValue22 = mytype.GetProperty("strValue2").GetValue(_x, null);
                    var floValue1 = (double?)mytype.GetProperty("floValue1").GetValue(_x, null);
                    string strValueTexted = "";
                    bool dimChanged = false;

                    // Looks up the Code and Name of the stored Location; the same lookup is run
                    // once for each field.
                    if (strValue11 != null && !string.IsNullOrEmpty(strValue11.ToString()))
                    {
                        strValueTexted = dataConn.Dimension.FirstOrDefault(d => d.Location == strValue11).Code + " " +
                            dataConn.Dimension.FirstOrDefault(d => d.Location == strValue11).Name;
                        dimChanged = true;
                    }

                    // The second dimension's Code and Name are appended after the first, separated
                    // by a space.
                    if (strValue22 != null && !string.IsNullOrEmpty(strValue22.ToString()))
                    {
                        strValueTexted = strValueTexted + " " +
                            dataConn.Dimension.FirstOrDefault(d => d.Location == strValue22).Code + " " +
                            dataConn.Dimension.FirstOrDefault(d => d.Location == strValue22).Name;
                        dimChanged = true;
                    }

                    // A suffix is added only for -1. For example, a first dimension "1 X", a
                    // second "12 Y" and floValue1 -1 give "1 X 12 Y" plus the suffix. Any non-null
                    // floValue1 marks a change, even 0.
                    if (floValue1 != null)
                    {
                        strValueTexted += floValue1 == -1 ? " ar apakšdimensijām" : "";
                        dimChanged = true;
                    }

                    // Column 0 is overwritten only when some text was produced.
                    if (!string.IsNullOrEmpty(strValueTexted))
                    {
                        ucFilter.tlSimple.FocusedNode.SetValue(0, strValueTexted);
                    }
                    // The handler is called with a null sender, so it runs even when the caption
                    // was not replaced, and then it gets an empty string.
                    if (dimChanged)
                    {
                        this.tlSimple_CellValueChanged(null, new CellValueChangedEventArgs(ucFilter.tlSimple.Columns[0], focusedNode, strValueTexted));
                    }
                }
            }
        }


        /// <summary>
        /// Stores the toggle state in the focused node's column 4 object, keeping both dimension
        /// choices.
        /// </summary>
        private void LastToggleSwitch_EditValueChanged(object sender, EventArgs e)
        {
            var cSender = ((ToggleSwitch)sender);
            var focusedNode = ucFilter.tlSimple.FocusedNode;
            if (cSender != null && focusedNode != null)
            {
                var _x = focusedNode.GetValue(4);
                Type mytype = _x.GetType();
                object strValue1 = mytype.GetProperty("strValue1").GetValue(_x, null);
                object strValue2 = mytype.GetProperty("strValue2").GetValue(_x, null);
                // The object is rebuilt because anonymous-type properties are read-only; on maps
                // to -1 and off to 0, the values the close handler and getPopUp test for.
                ucFilter.tlSimple.FocusedNode.SetValue(4, new { strValue1, strValue2, floValue1 = (bool)cSender.EditValue ? -1d : 0d });
            }
        }


        /// <summary>
        /// Stores the second lookup's choice as strValue2, keeping strValue1 and floValue1.
        /// </summary>
        private void secondDropdown_EditValueChanged(object sender, EventArgs e)
        {
            var cSender = ((LookUpEdit)sender);
            var focusedNode = ucFilter.tlSimple.FocusedNode;
            if (cSender != null && focusedNode != null)
            {
                var _x = focusedNode.GetValue(4);
                Type mytype = _x.GetType();
                // This local holds the node's current strValue1 despite its name and is written
                // back as strValue1.
                object strValue2 = mytype.GetProperty("strValue1").GetValue(_x, null);
                var floValue1 = (double?)mytype.GetProperty("floValue1").GetValue(_x, null);
                ucFilter.tlSimple.FocusedNode.SetValue(4, new { strValue1 = strValue2, strValue2 = cSender.EditValue, floValue1 = floValue1 });
            }
        }


        /// <summary>
        /// Stores the first lookup's choice as strValue1, keeping strValue2 and floValue1. It then
        /// reloads the second lookup with the children of the new choice.
        /// </summary>
        private void firstDropdown_EditValueChanged(object sender, EventArgs e)
        {
            var cSender = ((LookUpEdit)sender);
            var focusedNode = ucFilter.tlSimple.FocusedNode;
            if (cSender != null && focusedNode != null)
            {
                var _x = focusedNode.GetValue(4);
                Type mytype = _x.GetType();
                object strValue2 = mytype.GetProperty("strValue2").GetValue(_x, null) == null ? null : mytype.GetProperty("strValue2").GetValue(_x, null);
                var floValue1 = (double?)mytype.GetProperty("floValue1").GetValue(_x, null);
                ucFilter.tlSimple.FocusedNode.SetValue(4, new { strValue1 = cSender.EditValue, strValue2, floValue1 = floValue1 });

                // The second lookup is found as the popup's control at index 1, which depends on
                // the add order in getPopUp.
                var editor = (LookUpEdit)cSender.Parent.Controls[1];
                var firstValue = Convert.ToString(cSender.EditValue);
                // Clearing the first choice leaves the second lookup with no data source;
                // otherwise it uses the same prefix filter as in getPopUp.
                editor.Properties.DataSource = string.IsNullOrEmpty(firstValue) ? null : dataConn.Dimension
                                .Where(d => d.Code.Length >= 2 && d.Location.StartsWith(firstValue))
                                .Select(d => new { d.Location, d.Name }).ToList();
                // Resets the second choice so it cannot point outside the new parent. This can
                // raise secondDropdown_EditValueChanged, which then writes the empty value into
                // strValue2.
                editor.EditValue = "";
            }
        }


    }   // class
}   // ns
