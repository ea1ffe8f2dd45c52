/*
 * A COM-exposed user control that hosts one screen at a time and reports what happens in it to the
 * host through plain-valued events. Assigning ContentType runs ShowContent, which reads UserName,
 * Password, Server, Database, SelectedTabPage and FilterID at that moment, so those must already
 * hold their final values. ShowContent opens a fresh LorlarexEntities and builds the chosen screen
 * on it. It routes that screen's edit-state changes into EditState and ToolBarButtonClickEvent,
 * then swaps the new screen in for the old one, which it disposes. ExportEnabled and Skin act at
 * once, and the colour properties convert between OLE integers and Color.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using Lorlarex.Data;
using Lorlarex.InteropUC;
using Lorlarex.InteropUC.Content;
using Lorlarex.InteropUC.Content.SectClassificators;
using Lorlarex.InteropUC.Controllers;

namespace InteropUC
{
    /// <summary>
    /// The user control the host shows through COM. The host sets the login properties and then
    /// ContentType, which opens the screen: 0 the VAT special-regime declaration, 1 the VAT
    /// specification set-up, 2 the filter editor of FilterID, 3 the section classifiers.
    /// </summary>
    [ComVisible(true)]
    [Guid("7d3e4f0a-5b8c-4a61-9c2e-1f6a2b3c4d5e")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IInteropUserControlEvents))]
    public class InteropUserControl : UserControl, IInteropUserControl
    {
        /// <summary>
        /// Each delegate's signature has to match the same-named method of
        /// IInteropUserControlEvents for COM to deliver the event, so change both together.
        /// </summary>
        public delegate void ClickEventHandler();
        public delegate void DblClickEventHandler();
        public delegate void ToolBarButtonClickEventHandler();
        /// <summary>
        /// The four values are the row's DocumentNo, FinancialDocID (0 when null), DocumentSerial
        /// and the short-date text of DocumentDate.
        /// </summary>
        public delegate void ColumnClickEventHandler(string vntDocNo, int int4ID, string vntDocNoSerial, string vntDocDate);

        /// <summary>
        /// 'new' hides Control.Click with a parameterless event; OnClick raises both, the base one
        /// first.
        /// </summary>
        public new event ClickEventHandler Click;
        public event DblClickEventHandler DblClick;
        /// <summary>
        /// Raised when a screen reports a change of its edit state, so the host reads EditState
        /// again for its toolbar.
        /// </summary>
        public event ToolBarButtonClickEventHandler ToolBarButtonClickEvent;
        /// <summary>
        /// Raised by the open-document button of a declaration row with that row's document.
        /// </summary>
        public event ColumnClickEventHandler ColumnClickEvent;

        private ContentType contentType;
        private string skin;
        private bool exportEnabled;
        /// <summary>
        /// Replaced by a new context on every ShowContent call; the screen built in that call is
        /// given this instance.
        /// </summary>
        private LorlarexEntities dataConn;
        /// <summary>
        /// The screen currently docked in the control, or null before the first ContentType
        /// assignment.
        /// </summary>
        private Control content;
        /// <summary>
        /// Set only while the filter editor is shown, because that screen is the controller's tree
        /// list and not a control of its own; ShowContent clears it first.
        /// </summary>
        private tjdFilterController filterController;

        /// <summary>
        /// Read only inside ShowContent, so changing the login after a screen is open has no effect
        /// until ContentType is assigned again.
        /// </summary>
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Server { get; set; }
        public string Database { get; set; }
        /// <summary>
        /// Passed to the specification and section-classifier screens when they are built; later
        /// changes don't reach an open screen.
        /// </summary>
        public int SelectedTabPage { get; set; }
        public int FilterID { get; set; }
        /// <summary>
        /// Written from the screens' editStateChanged events just before ToolBarButtonClickEvent
        /// fires.
        /// </summary>
        public bool EditState { get; set; }

        /// <summary>
        /// OLE colour integers put red in the low byte: setting 16711680 (0xFF0000) gives blue, and
        /// pure red reads back as 255.
        /// </summary>
        public int ForegroundColor
        {
            get { return ColorTranslator.ToOle(ForeColor); }
            set { ForeColor = ColorTranslator.FromOle(value); }
        }

        public int BackgroundColor
        {
            get { return ColorTranslator.ToOle(BackColor); }
            set { BackColor = ColorTranslator.FromOle(value); }
        }

        /// <summary>
        /// Sets the skin on UserLookAndFeel.Default, which every DevExpress control in the process
        /// that follows the default look and feel shares, not only this one.
        /// </summary>
        public string Skin
        {
            get { return skin; }
            set
            {
                skin = value;
                UserLookAndFeel.Default.SetSkinStyle(value);
            }
        }

        /// <summary>
        /// The host's licence answer: the declaration's exports run only when it is true.
        /// </summary>
        public bool ExportEnabled
        {
            get { return exportEnabled; }
            // The declaration screen copies the flag when it is built, so a change made while it
            // is open has to be pushed into it here; other screens ignore the flag.
            set
            {
                exportEnabled = value;
                var declaration = content as ccVatDeclaration;
                if (declaration != null)
                    declaration.exportEnabled = value;
            }
        }

        public ContentType ContentType
        {
            get { return contentType; }
            // Every assignment rebuilds the screen, even with an unchanged value, and opens a new
            // context.
            set
            {
                contentType = value;
                ShowContent();
            }
        }

        /// <summary>
        /// The screen of ContentType on a new LorlarexEntities of the login properties.
        /// </summary>
        private void ShowContent()
        {
            Control next;
            dataConn = new CommonController().getLorlarexEntitiesObject(UserName, Password, Server, Database);
            filterController = null;
            // Any value other than the three named cases falls to the default branch and shows the
            // section classifiers.
            switch (contentType)
            {
                case ContentType.VatDeclaration:
                    var declaration = new ccVatDeclaration(dataConn, ExportEnabled);
                    declaration.editStateChanged += screenEditStateChanged;
                    declaration.btnOpenDoc.ButtonClick += btnOpenDoc_ButtonClick;
                    // The switch goes through the ContentType setter, so this replaces and
                    // disposes the declaration that raised the click.
                    declaration.biSpecification.ItemClick += (s, e) => ContentType = ContentType.VatSpecification;
                    next = declaration;
                    break;
                case ContentType.VatSpecification:
                    var specification = new ccVatSpecification(dataConn, SelectedTabPage);
                    specification.editStateChanged += screenEditStateChanged;
                    next = specification;
                    break;
                case ContentType.ccFilterSpecification:
                    // The controller owns the filter editor's tree list; the field keeps the
                    // controller reachable while its tree list is shown.
                    filterController = new tjdFilterController(dataConn, FilterID);
                    filterController.editStateChanged += screenEditStateChanged;
                    next = filterController.GetTreeList();
                    break;
                default:
                    var sections = new ccSectionClassificatorSpecification(dataConn, SelectedTabPage);
                    sections.editStateChanged += screenEditStateChanged;
                    next = sections;
                    break;
            }
            // Docking is set before adding, so the new screen fills the control on its first
            // layout.
            next.Dock = DockStyle.Fill;
            // Layout is suspended so that removing the old screen and adding the new one cause a
            // single layout pass; the old screen leaves the collection before it is disposed.
            SuspendLayout();
            if (content != null)
            {
                Controls.Remove(content);
                content.Dispose();
            }
            content = next;
            Controls.Add(content);
            ResumeLayout();
        }

        /// <summary>
        /// All screens share this handler, which stores the new state first so that the host's
        /// handler reads the current EditState.
        /// </summary>
        private void screenEditStateChanged(bool value)
        {
            EditState = value;
            if (ToolBarButtonClickEvent != null)
                ToolBarButtonClickEvent();
        }

        /// <summary>
        /// The button's editor sits in the declaration grid, whose focused row is the declaration row.
        /// </summary>
        private void btnOpenDoc_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The open-document button is an in-place editor whose Parent is the declaration grid;
            // any other parent, a focused view that is not a column view, or a focused row of
            // another type gives null, and no event is raised.
            var grid = ((Control)sender).Parent as GridControl;
            var view = grid == null ? null : grid.FocusedView as ColumnView;
            var row = view == null ? null : view.GetFocusedRow() as repVATdeclarationAppReportSpecialField;
            // Example: a row with FinancialDocID null and DocumentDate null sends 0 and an empty
            // date string, since string.Format writes null as empty; a date is written in the
            // current culture's short-date form.
            if (row != null && ColumnClickEvent != null)
                ColumnClickEvent(row.DocumentNo, row.FinancialDocID ?? 0, row.DocumentSerial, string.Format("{0:d}", row.DocumentDate));
        }

        /// <summary>
        /// The base call runs first, so ordinary Control.Click subscribers run before the COM
        /// Click; OnDoubleClick below does the same for DblClick.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Click != null)
                Click();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (DblClick != null)
                DblClick();
        }
    }
}
