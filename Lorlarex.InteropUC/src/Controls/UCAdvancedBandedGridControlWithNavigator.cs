/*
 * An advanced banded grid above a navigator, all public so the owner configures them directly.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace Lorlarex.InteropUC.Controls
{
    /// <summary>
    /// A grid with one advanced banded view (gvAdvBanded) and a navigator (CustomNavigator) docked under it.
    /// </summary>
    public class UCAdvancedBandedGridControlWithNavigator : XtraUserControl
    {
        public GridControl gcAdvBanded;
        public AdvBandedGridView gvAdvBanded;
        public ControlNavigator CustomNavigator;

        public UCAdvancedBandedGridControlWithNavigator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grid is added before the navigator, so the navigator docks to the bottom first and
        /// the filling grid takes what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.gcAdvBanded = new GridControl();
            this.gvAdvBanded = new AdvBandedGridView();
            this.CustomNavigator = new ControlNavigator();
            ((ISupportInitialize)(this.gcAdvBanded)).BeginInit();
            ((ISupportInitialize)(this.gvAdvBanded)).BeginInit();
            this.SuspendLayout();
            // 
            // gcAdvBanded
            // 
            this.gcAdvBanded.Dock = DockStyle.Fill;
            this.gcAdvBanded.MainView = this.gvAdvBanded;
            this.gcAdvBanded.Name = "gcAdvBanded";
            this.gcAdvBanded.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvAdvBanded });
            // 
            // gvAdvBanded
            // 
            this.gvAdvBanded.GridControl = this.gcAdvBanded;
            this.gvAdvBanded.Name = "gvAdvBanded";
            this.gvAdvBanded.OptionsView.ShowGroupPanel = false;
            // 
            // CustomNavigator
            // 
            this.CustomNavigator.Dock = DockStyle.Bottom;
            this.CustomNavigator.Name = "CustomNavigator";
            this.CustomNavigator.Size = new System.Drawing.Size(150, 19);
            // 
            // UCAdvancedBandedGridControlWithNavigator
            // 
            this.Controls.Add(this.gcAdvBanded);
            this.Controls.Add(this.CustomNavigator);
            this.Name = "UCAdvancedBandedGridControlWithNavigator";
            ((ISupportInitialize)(this.gcAdvBanded)).EndInit();
            ((ISupportInitialize)(this.gvAdvBanded)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
