using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorlarex.Win.Forms.MessageBox;
using System.ComponentModel;
using System.Timers;

namespace Lorlarex.Win
{
	/// <summary>
	/// Bāzes wizard steps
	/// </summary>
	/// <remarks>Apvieno pilnībā individuālus komponentus ar vienotu wizard koda apstrādi</remarks>
	public class UCBaseWizardStep : XtraUserControl
	{
		/// <summary>
		/// The wizard
		/// </summary>
		/// <remarks>
		///	Tā kā uctrol dzimtajā klasē property ir izmantots Parent, tad arī šeit nosaukts līdzīgi, 
		///	ar And, lai precizētu šīs klases būtību
		/// </remarks>
		internal UCWizardContainer Wizard
		{
			// Set by the container that owns the step; it stays null until that happens.
			get;
			set;
		}

		/// <summary>
		/// Sets the state of the application
		/// </summary>
		internal virtual void SetAppState(AppStates state)
		{
		}

        /// <summary>
        /// Not created here; each derived step supplies its own worker.
        /// </summary>
        internal BackgroundWorker bgWorker;
        /// <summary>
        /// Defaults to false; the wizard reads it to decide whether to stay on this step after an
        /// async operation is cancelled.
        /// </summary>
        internal bool OnAsyncCancelStayInWizard = false;

		public UCBaseWizardStep()
		{
		}
	}
}
