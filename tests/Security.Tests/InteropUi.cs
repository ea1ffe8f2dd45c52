using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorlarex.Win.Forms.MessageBox;

namespace Security.Tests
{
    /// <summary>Drives the Lorlarex.InteropUC screens as a user would: their controls by name, their bar items, their dialogs.</summary>
    static class InteropUi
    {
        public static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        public static void Click(object screen, string barItem) => ((DevExpress.XtraBars.BarItem)ConfigUi.Get<object>(screen, barItem)).PerformClick();

        /// <summary>Pumps messages until the condition holds (the screens load and calculate on background workers).</summary>
        public static void WaitFor(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                if (DateTime.Now > until) throw new TimeoutException();
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>Types a value into a grid cell through the cell's editor, as a user does.</summary>
        public static void Edit(DevExpress.XtraGrid.Views.Base.ColumnView gv, int row, string field, object value)
        {
            gv.FocusedRowHandle = row;
            gv.FocusedColumn = gv.Columns[field];
            Type(gv, value);
            gv.CloseEditor();
        }

        /// <summary>Types a value into the focused cell's editor and leaves the editor open.</summary>
        public static void Type(DevExpress.XtraGrid.Views.Base.ColumnView gv, object value)
        {
            gv.ShowEditor();
            gv.ActiveEditor.EditValue = value;
            gv.ActiveEditor.IsModified = true;
        }

        /// <summary>A key pressed in the grid view's grid.</summary>
        public static void Key(DevExpress.XtraGrid.Views.Base.BaseView view, Keys key)
        {
            var grid = ConfigUi.Get<Control>(view.GridControl, "Grid");
            grid.GetType().GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>
        /// Types the text on the form's focused control as the message loop hands keys on: PreviewKeyDown and the
        /// dialog keys first, then the control itself. "\t" and "\r" are the Tab and Return keys, other characters are typed.
        /// </summary>
        public static void Press(Form form, string text)
        {
            foreach (char ch in text)
            {
                var c = Focused(form);
                var m = ch == '\t' || ch == '\r' ? Message.Create(c.Handle, 0x100, (IntPtr)(ch == '\t' ? Keys.Tab : Keys.Return), IntPtr.Zero) : Message.Create(c.Handle, 0x102, (IntPtr)ch, IntPtr.Zero);
                if (c.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                    typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { m });
                Application.DoEvents();
            }
        }

        static Control Focused(Control c) => c.Focused ? c : c.Controls.Cast<Control>().Select(Focused).FirstOrDefault(f => f != null);

        /// <summary>Types a value into a tree list node's first cell through its editor.</summary>
        public static void Edit(DevExpress.XtraTreeList.TreeList tl, DevExpress.XtraTreeList.Nodes.TreeListNode node, object value)
        {
            tl.FocusedNode = node;
            tl.FocusedColumn = tl.Columns[0];
            tl.ShowEditor();
            tl.ActiveEditor.EditValue = value;
            tl.ActiveEditor.IsModified = true;
            tl.CloseEditor();
        }

        /// <summary>A form showing the control, as the host shows it.</summary>
        public static Form Show(Control c)
        {
            var form = new Form { Width = 1000, Height = 600 };
            c.Dock = DockStyle.Fill;
            form.Controls.Add(c);
            form.Show();
            Application.DoEvents();
            return form;
        }
    }

    /// <summary>
    /// Answers the modal dialogs that open while it lives, in order, each with the next answer; the text of each
    /// message box is kept. A dialog with no answer left is closed.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 50 };
        readonly Queue<Action<Form>> answers;
        readonly HashSet<Form> seen = new HashSet<Form>();
        public readonly List<string> Messages = new List<string>();

        public Dialogs(params Action<Form>[] answers)
        {
            this.answers = new Queue<Action<Form>>(answers);
            timer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || !seen.Add(f)) continue;
                    if (f is LorlarexMessageBox) Messages.Add(InteropUi.Find<Label>(f, "lblMessageText").Text);
                    // Answered after the tick returns: Mono fires no tick while one runs, and an answer may open the next dialog.
                    var answer = this.answers.Count > 0 ? this.answers.Dequeue() : (Action<Form>)(x => x.Close());
                    f.BeginInvoke(answer, f);
                }
            };
            timer.Start();
        }

        /// <summary>Clicks the dialog's button with this text.</summary>
        public static Action<Form> Button(string text)
            => f => AllControls(f).OfType<Button>().First(b => b.Visible && b.Text == text).PerformClick();

        /// <summary>Types the text into the named box, then clicks the button.</summary>
        public static Action<Form> Type(string box, string text, string button)
            => f => { InteropUi.Find<Control>(f, box).Text = text; Button(button)(f); };

        static IEnumerable<Control> AllControls(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x)));

        public void Dispose() { timer.Stop(); timer.Dispose(); }
    }
}
