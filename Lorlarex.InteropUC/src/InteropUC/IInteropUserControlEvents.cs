/*
 * Declares an IDispatch-only interface for click, double-click, toolbar-button and column-click
 * notifications. Callers bind through the DispIds, so renumbering them breaks existing clients.
 */
using System.Runtime.InteropServices;

namespace InteropUC
{
    [ComVisible(true)]
    [Guid("c2d53da3-7e71-4789-ac82-e3df31ed4b47")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IInteropUserControlEvents
    {
        [DispId(1)]
        void Click();

        [DispId(2)]
        void DblClick();

        [DispId(3)]
        void ToolBarButtonClickEvent();

        [DispId(4)]
        void ColumnClickEvent(string vntDocNo, int int4ID, string vntDocNoSerial, string vntDocDate);
    }
}
