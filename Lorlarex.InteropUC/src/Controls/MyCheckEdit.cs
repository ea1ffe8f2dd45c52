using DevExpress.XtraEditors;

namespace Lorlarex.InteropUC.Controls
{
    /// <summary>
    /// The month check boxes of the VAT declaration.
    /// </summary>
    public class MyCheckEdit : CheckEdit
    {
    }
}
