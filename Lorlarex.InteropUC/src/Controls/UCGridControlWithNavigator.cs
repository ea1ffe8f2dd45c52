/*
 * A plain grid view above a navigator, all three public for the owning control to configure.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Lorlarex.InteropUC.Controls
{
    /// <summary>
    /// A grid with one GridView (gvSimple) and a navigator (CustomNavigator) docked under it.
    /// </summary>
    public class UCGridControlWithNavigator : XtraUserControl
    {
        public GridControl gcSimple;
        public GridView gvSimple;
        public ControlNavigator CustomNavigator;

        public UCGridControlWithNavigator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Docked to the bottom, the navigator keeps only the 19-pixel height of its size; its
        /// width follows the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.gcSimple = new GridControl();
            this.gvSimple = new GridView();
            this.CustomNavigator = new ControlNavigator();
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
            // CustomNavigator
            // 
            this.CustomNavigator.Dock = DockStyle.Bottom;
            this.CustomNavigator.Name = "CustomNavigator";
            this.CustomNavigator.Size = new System.Drawing.Size(150, 19);
            // 
            // UCGridControlWithNavigator
            // 
            this.Controls.Add(this.gcSimple);
            this.Controls.Add(this.CustomNavigator);
            this.Name = "UCGridControlWithNavigator";
            ((ISupportInitialize)(this.gcSimple)).EndInit();
            ((ISupportInitialize)(this.gvSimple)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
