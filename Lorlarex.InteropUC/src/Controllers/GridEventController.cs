/*
 * Declares an internal class with no fields or methods, so it holds no state and does nothing.
 */
using System.Windows.Forms;
using Lorlarex.Data;
using Lorlarex.Utils;
using Lorlarex.InteropUC.Export;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;

namespace Lorlarex.InteropUC.Controllers
{
    class GridEventController
    {
    }
}
