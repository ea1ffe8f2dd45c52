using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Lorlarex.Win
{
    /// <summary>
    /// A dialog with one grid that the caller binds and shapes (grdMain, grdViewMain); edits go
    /// straight to the bound data.
    /// </summary>
    public class GridForm : Form
    {
        public GridControl grdMain;
        public GridView grdViewMain;

        public GridForm(string caption, string iconPath, bool editable)
        {
            grdMain = new GridControl();
            grdViewMain = new GridView(grdMain);
            grdMain.MainView = grdViewMain;
            grdMain.Location = new Point(5, 5);
            grdMain.Height = 300;
            grdMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            grdViewMain.OptionsBehavior.Editable = editable;
            Controls.Add(grdMain);

            Text = caption;
            ClientSize = new Size(400, 310);
            StartPosition = FormStartPosition.CenterParent;
            if (!string.IsNullOrEmpty(iconPath) && File.Exists(iconPath))
                Icon = new Icon(iconPath);
        }
    }
}
