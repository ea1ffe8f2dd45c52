/*
 * Declares a nested delegate type within the partial user control class ccVatDeclaration.
 */
using DevExpress.XtraEditors;

namespace Lorlarex.InteropUC.Content {
	public partial class ccVatDeclaration : XtraUserControl {
		/// <summary>
		/// Handlers receive only a bool, with no sender or event-args object.
		/// </summary>
		public delegate void ValueChangedEventHandler(bool value);
	}
}
