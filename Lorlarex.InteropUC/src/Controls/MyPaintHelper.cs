using DevExpress.XtraGrid.Views.BandedGrid;

namespace Lorlarex.InteropUC.Controls
{
    /// <summary>
    /// Headers of the given bands show no caption, so their columns' own headers stand for them.
    /// </summary>
    public class MyPaintHelper
    {
        public MyPaintHelper(BandedGridView view, GridBand[] bands)
        {
            foreach (var band in bands)
                band.OptionsBand.ShowCaption = false;
        }
    }
}
