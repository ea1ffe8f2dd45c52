/*
 * A single tree list docked to fill the control, public so that its owner supplies its columns and
 * nodes.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace Lorlarex.InteropUC.Controls
{
    /// <summary>
    /// A tree list (tlSimple) that fills the control.
    /// </summary>
    public class UCTreeList : XtraUserControl
    {
        public TreeList tlSimple;

        public UCTreeList()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tlSimple = new TreeList();
            ((ISupportInitialize)(this.tlSimple)).BeginInit();
            this.SuspendLayout();
            // 
            // tlSimple
            // 
            this.tlSimple.Dock = DockStyle.Fill;
            this.tlSimple.Name = "tlSimple";
            // 
            // UCTreeList
            // 
            this.Controls.Add(this.tlSimple);
            this.Name = "UCTreeList";
            ((ISupportInitialize)(this.tlSimple)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
