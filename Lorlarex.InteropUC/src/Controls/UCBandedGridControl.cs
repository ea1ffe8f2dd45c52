/*
 * A banded grid above a navigator, public so the owning control sets columns, data and handlers.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace Lorlarex.InteropUC.Controls
{
    /// <summary>
    /// A grid with one banded view (gvBanded) and a navigator (CustomNavigator) docked under it.
    /// </summary>
    public class UCBandedGridControl : XtraUserControl
    {
        public GridControl gcBaneded;
        public BandedGridView gvBanded;
        public ControlNavigator CustomNavigator;

        public UCBandedGridControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// BeginInit and EndInit bracket the setup so the grid applies its view settings together
        /// rather than one by one.
        /// </summary>
        private void InitializeComponent()
        {
            this.gcBaneded = new GridControl();
            this.gvBanded = new BandedGridView();
            this.CustomNavigator = new ControlNavigator();
            ((ISupportInitialize)(this.gcBaneded)).BeginInit();
            ((ISupportInitialize)(this.gvBanded)).BeginInit();
            this.SuspendLayout();
            // 
            // gcBaneded
            // 
            this.gcBaneded.Dock = DockStyle.Fill;
            this.gcBaneded.MainView = this.gvBanded;
            this.gcBaneded.Name = "gcBaneded";
            this.gcBaneded.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvBanded });
            // 
            // gvBanded
            // 
            this.gvBanded.GridControl = this.gcBaneded;
            this.gvBanded.Name = "gvBanded";
            this.gvBanded.OptionsView.ShowGroupPanel = false;
            // 
            // CustomNavigator
            // 
            this.CustomNavigator.Dock = DockStyle.Bottom;
            this.CustomNavigator.Name = "CustomNavigator";
            this.CustomNavigator.Size = new System.Drawing.Size(150, 19);
            // 
            // UCBandedGridControl
            // 
            this.Controls.Add(this.gcBaneded);
            this.Controls.Add(this.CustomNavigator);
            this.Name = "UCBandedGridControl";
            ((ISupportInitialize)(this.gcBaneded)).EndInit();
            ((ISupportInitialize)(this.gvBanded)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
