/*
 * Declares a contract for measuring a check-style caption and placing it within bounds, given the
 * glyph rectangle and horizontal alignment. It also names four corner positions for the glyph.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using System.Drawing;

namespace Lorlarex.InteropUC
{
    public interface ICaptionCalculationMethodsProvider
    {
        Size CalcCaptionSize(BaseCheckObjectInfoArgs e);
        Rectangle CalcCaptionRect(HorzAlignment halign, Rectangle bounds, Rectangle caption, Rectangle glyph);
    }

    public enum VerticalGlyphAlignment
    {
        TopRight = 0,
        BottomRight = 1,
        TopLeft = 2,
        BottomLeft = 3,
    }
}
