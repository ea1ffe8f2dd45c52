/*
 * One plain grid view filling the control with no navigator; grid and view are public fields.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Lorlarex.InteropUC.Controls
{
    /// <summary>
    /// A grid with one GridView (gvSimple) that fills the control.
    /// </summary>
    public class UCGridControl : XtraUserControl
    {
        public GridControl gcSimple;
        public GridView gvSimple;

        public UCGridControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ResumeLayout(false) leaves sizing of the docked grid to the next layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.gcSimple = new GridControl();
            this.gvSimple = new GridView();
            ((ISupportInitialize)(this.gcSimple)).BeginInit();
            ((ISupportInitialize)(this.gvSimple)).BeginInit();
            this.SuspendLayout();
            // 
            // gcSimple
            // 
            this.gcSimple.Dock = DockStyle.Fill;
            this.gcSimple.MainView = this.gvSimple;
            this.gcSimple.Name = "gcSimple";
            this.gcSimple.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvSimple });
            // 
            // gvSimple
            // 
            this.gvSimple.GridControl = this.gcSimple;
            this.gvSimple.Name = "gvSimple";
            this.gvSimple.OptionsView.ShowGroupPanel = false;
            // 
            // UCGridControl
            // 
            this.Controls.Add(this.gcSimple);
            this.Name = "UCGridControl";
            ((ISupportInitialize)(this.gcSimple)).EndInit();
            ((ISupportInitialize)(this.gvSimple)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
