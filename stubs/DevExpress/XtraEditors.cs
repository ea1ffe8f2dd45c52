// Stand-in for the DevExpress editors (DevExpress.XtraEditors and its .Controls, .Mask, .Popup,
// .Registrator, .ViewInfo, .Drawing and .DXErrorProvider namespaces), written from this code's calls.
// Each editor is a Windows Forms control around a real text box, check box, combo box, picture box
// or button; EditValue, Text and Checked read and write what the user sees, and the events fire when
// the user acts. An editor's events are raised on the editor and on its Properties (the repository
// item), with the editor as sender, so handlers hooked on a grid's repository item get the editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Each editor here is a plain Windows Forms control wrapped around a standard inner control,
    /// while the library draws its editors itself, and many settings are only stored. When the user
    /// changes the inner control, UserChanged sets a guard flag and parses the value. The value
    /// then goes through SetEditValue, whose EditValueChanging handlers may cancel or replace it.
    /// The editor and its repository item then raise EditValueChanged, and ShowValueCore repaints
    /// the inner control. The guard flag keeps that repaint from being read back as another user
    /// change. A value set from code skips the Changing step and does not set IsModified.
    /// </summary>
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    /// <summary>Reads a member of a list item (DataRowView, entity, anonymous object) by name.</summary>
    internal static class MemberReader
    {
        public static object Get(object item, string member)
        {
            if (item == null) return null;
            if (string.IsNullOrEmpty(member)) return item;
            var p = TypeDescriptor.GetProperties(item).Find(member, true);
            if (p != null) return p.GetValue(item);
            if (item is System.Data.DataRow r && r.Table.Columns.Contains(member)) return r[member];
            return null;
        }

        public static IList ToList(object source)
        {
            if (source == null) return new object[0];
            if (source is System.Data.DataTable t) return t.DefaultView;
            if (source is System.Data.DataSet ds && ds.Tables.Count > 0) return ds.Tables[0].DefaultView;
            if (source is IListSource ls) return ls.GetList();
            if (source is IList l) return l;
            if (source is IEnumerable e) return e.Cast<object>().ToList();
            return new[] { source };
        }

        public static bool Same(object a, object b)
        {
            if (a == DBNull.Value) a = null;
            if (b == DBNull.Value) b = null;
            if (a == null || b == null) return a == null && b == null;
            if (Equals(a, b)) return true;
            try { return a is IConvertible && b is IConvertible && Equals(Convert.ChangeType(b, a.GetType(), CultureInfo.InvariantCulture), a); }
            catch { return false; }
        }
    }

    /// <summary>Base of the suite's controls: a Windows Forms control with a look and a super tip.</summary>
    public class BaseControl : Control
    {
        SuperToolTip superTip; string toolTip;
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public ToolTipController ToolTipController { get; set; }
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; (ToolTipController ?? ToolTipController.DefaultController).SetSuperTip(this, value); } }
        public string ToolTip { get => toolTip; set { toolTip = value; (ToolTipController ?? ToolTipController.DefaultController).SetToolTip(this, value); } }
        public bool ShowToolTips { get; set; } = true;
    }

    /// <summary>Base of the editors: holds the repository item (Properties) and the EditValue.</summary>
    public class BaseEdit : BaseControl, ISupportInitialize
    {
        RepositoryItem properties;
        object editValue;
        bool settingInner;
        internal bool inplace;

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.SetOwnerEdit(this);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>Takes a grid's repository item as this (in-place) editor's Properties.</summary>
        internal void UseProperties(RepositoryItem p)
        {
            properties = p;
            p.SetOwnerEdit(this);
            OnPropertiesChanged();
        }

        /// <summary>Called by the repository item when a setting that shows changed.</summary>
        internal virtual void OnPropertiesChanged()
        {
            ApplyAppearance();
            RefreshEditValue();
        }

        /// <summary>Looks the editor's name up in the registry, so a registered custom editor gets its own repository item.</summary>
        RepositoryItem CreateRepositoryItem()
        {
            var info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            if (info != null && info.PropertiesType != null) return (RepositoryItem)Activator.CreateInstance(info.PropertiesType);
            return CreateDefaultProperties();
        }
        internal virtual RepositoryItem CreateDefaultProperties() => new RepositoryItem();

        public virtual string EditorTypeName => "BaseEdit";
        public RepositoryItem Properties => properties;
        internal RepositoryItem RI => properties;

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        /// <summary>
        /// Nothing in this stub raises ParseEditValue, so its handlers never run and typed text is
        /// converted only by ParseText. In the library, this event lets a handler convert the
        /// entered value.
        /// </summary>
        public event ConvertEditValueEventHandler ParseEditValue;

        public bool IsModified { get; set; }
        /// <summary>
        /// ErrorText is only stored here, and no error icon appears in the editor. In the library,
        /// setting it shows an error icon with this text as its hint.
        /// </summary>
        public string ErrorText { get; set; }
        public virtual bool IsEditorActive => Focused || ContainsFocus;

        public virtual object EditValue
        {
            get => editValue;
            set => SetEditValue(value, true);
        }

        /// <summary>Sets the value; when it comes from the user, EditValueChanging may cancel it.</summary>
        internal bool SetEditValue(object value, bool fromCode)
        {
            if (MemberReader.Same(editValue, value) && (editValue == null) == (value == null)) { if (fromCode) ShowValue(); return true; }
            var args = new ChangingEventArgs(editValue, value);
            if (!fromCode)
            {
                EditValueChanging?.Invoke(this, args);
                properties.RaiseEditValueChanging(this, args);
                if (args.Cancel) { ShowValue(); return false; }
                value = args.NewValue;
                IsModified = true;
            }
            editValue = value;
            ShowValue();
            OnEditValueChanged();
            return true;
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties.RaiseEditValueChanged(this, EventArgs.Empty);
        }

        void ShowValue()
        {
            if (settingInner) return;
            settingInner = true;
            try { ShowValueCore(editValue); } finally { settingInner = false; }
        }
        internal bool SettingInner => settingInner;
        internal virtual void ShowValueCore(object value) { }

        /// <summary>Called by the inner control when the user changed it.</summary>
        internal void UserChanged(object value)
        {
            if (settingInner) return;
            settingInner = true;
            try { SetEditValue(value, false); } finally { settingInner = false; }
            if (!MemberReader.Same(editValue, value)) ShowValue();
        }

        internal virtual void OnInnerWheel(HandledMouseEventArgs e) { }

        internal virtual void ApplyAppearance()
        {
            properties.Appearance.ApplyTo(this);
            foreach (Control c in Controls) properties.Appearance.ApplyTo(c);
        }

        public virtual void SelectAll() { }
        public void BeginInit() { }
        public void EndInit() { ApplyAppearance(); }
        public void RefreshEditValue() => ShowValue();

        protected void HookInner(Control inner)
        {
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.PreviewKeyDown += (s, e) => OnPreviewKeyDown(e);
            // In a grid, Tab goes to the editor's KeyDown, where the grid moves to the next cell.
            inner.PreviewKeyDown += (s, e) => { if (inplace && Parent is DevExpress.XtraGrid.GridControl && e.KeyCode == Keys.Tab) e.IsInputKey = true; };
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseEnter += (s, e) => OnMouseEnter(e);
            inner.MouseLeave += (s, e) => OnMouseLeave(e);
            inner.KeyDown += (s, e) => properties.RaiseKeyDown(this, e);
            MouseEventHandler wheel = (s, e) =>
            {
                // The repository item's MouseWheel handlers may mark the wheel handled, which keeps
                // the inner control from scrolling its value.
                var h = e as HandledMouseEventArgs ?? new HandledMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
                properties.RaiseMouseWheel(this, h);
                if (!h.Handled) OnInnerWheel(h);
                if (e is HandledMouseEventArgs he) he.Handled = h.Handled;
            };
            if (inner is ComboBoxEdit.WheelComboBox cb) cb.WheelFirst += wheel; else inner.MouseWheel += wheel;
            inner.KeyUp += (s, e) => properties.RaiseKeyUp(this, e);
            // Mono raises Leave while the control still holds the focus (.NET once it has moved, so IsEditorActive is
            // false in a Leave handler); the item's Leave follows LostFocus instead.
            inner.LostFocus += (s, e) => properties.RaiseLeave(this, e);
        }

        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); if (!Enabled && !properties.AppearanceDisabled.ForeColor.IsEmpty) foreach (Control c in Controls) c.ForeColor = properties.AppearanceDisabled.ForeColor; }
    }

    /// <summary>A text box editor. With a numeric mask, EditValue is the decimal the user typed.</summary>
    public class TextEdit : BaseEdit
    {
        internal Control inner;

        public TextEdit()
        {
            inner = CreateInner();
            inner.Dock = DockStyle.Fill;
            Controls.Add(inner);
            HookInner(inner);
            inner.TextChanged += (s, e) => { if (!SettingInner) UserChanged(ParseText(inner.Text)); };
            inner.KeyDown += (s, e) => { if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && IsNumeric && DoSpin(e.KeyCode == Keys.Up)) e.Handled = true; };
            Size = new Size(100, 20);
        }

        internal virtual Control CreateInner() => new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
        public event SpinEventHandler Spin;
        bool IsNumeric => RI is RepositoryItemTextEdit p && p.Mask.MaskType == MaskType.Numeric && !(this is ComboBoxEdit);

        /// <summary>Up, Down and the wheel step a numeric value by one, unless a Spin handler marks it handled.</summary>
        bool DoSpin(bool up)
        {
            var e = new SpinEventArgs(up);
            Spin?.Invoke(this, e);
            if (e.Handled || Properties.ReadOnly) return true;
            decimal v = 0;
            if (EditValue != null) try { v = Convert.ToDecimal(EditValue); } catch (Exception) { }
            UserChanged(v + (up ? 1 : -1));
            return true;
        }
        internal override void OnInnerWheel(HandledMouseEventArgs e) { if (IsNumeric && inner.Focused) { DoSpin(e.Delta > 0); e.Handled = true; } }
        public bool CanUndo => (inner as TextBox)?.CanUndo ?? false;
        public void Undo() { if (inner is TextBox tb) { tb.Undo(); } }
        internal override RepositoryItem CreateDefaultProperties() => new RepositoryItemTextEdit();
        public override string EditorTypeName => "TextEdit";
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)RI;
        internal TextBox TextBox => inner as TextBox;

        public override string Text { get => inner.Text; set => EditValue = value; }

        internal virtual object ParseText(string text)
        {
            var p = RI as RepositoryItemTextEdit;
            if (p != null && p.Mask.MaskType == MaskType.Numeric)
            {
                if (string.IsNullOrWhiteSpace(text)) return null;
                if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out var d)) return d;
            }
            return text;
        }

        internal override void ShowValueCore(object value)
        {
            string t = RI.GetDisplayText(value);
            if (inner is TextBox tb && inner.Focused && RI is RepositoryItemTextEdit p && p.Mask.MaskType == MaskType.Numeric)
                t = value == null ? "" : Convert.ToString(value);
            inner.Text = t;
        }

        internal void ApplyTextOptions()
        {
            if (inner is TextBox tb && RI is RepositoryItemTextEdit p)
            {
                tb.ReadOnly = p.ReadOnly;
                if (p.MaxLength > 0) tb.MaxLength = p.MaxLength;
                if (p.PasswordChar != '\0') tb.PasswordChar = p.PasswordChar;
                tb.TextAlign = p.Appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right
                    : p.Appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            }
        }
        internal override void ApplyAppearance() { base.ApplyAppearance(); ApplyTextOptions(); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); inner.Focus(); }
        public override void SelectAll() { if (inner is TextBox tb) tb.SelectAll(); }
        public void Select(int start, int length) { if (inner is TextBox tb) tb.Select(start, length); }
        public int SelectionStart { get => (inner as TextBox)?.SelectionStart ?? 0; set { if (inner is TextBox tb) tb.SelectionStart = value; } }
        public int SelectionLength { get => (inner as TextBox)?.SelectionLength ?? 0; set { if (inner is TextBox tb) tb.SelectionLength = value; } }
        public string SelectedText { get => (inner as TextBox)?.SelectedText ?? ""; set { if (inner is TextBox tb) tb.SelectedText = value; } }
        public void DeselectAll() { if (inner is TextBox tb) tb.SelectionLength = 0; }
        protected override void OnLeave(EventArgs e)
        {
            // The shown text becomes the display format again once the editor is left.
            base.OnLeave(e);
            if (!(inner is ComboBox)) { var v = EditValue; if (v != null && !(v is string)) RefreshEditValue(); }
        }
    }

    /// <summary>A text box with buttons at its right; a button press raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
        public event ButtonPressedEventHandler ButtonClick;

        public ButtonEdit()
        {
            Controls.Add(buttonPanel);
            buttonPanel.SendToBack();
            BuildButtons();
        }
        internal override RepositoryItem CreateDefaultProperties() => new RepositoryItemButtonEdit();
        public override string EditorTypeName => "ButtonEdit";
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)RI;

        internal virtual bool ShowsButton(EditorButton b) => b.Visible;
        internal override void OnPropertiesChanged() { BuildButtons(); base.OnPropertiesChanged(); }

        internal void BuildButtons()
        {
            buttonPanel.Controls.Clear();
            foreach (EditorButton b in ((RepositoryItemButtonEdit)RI).Buttons)
            {
                if (!ShowsButton(b)) continue;
                var eb = b;
                // An editor's buttons take no Tab stop: Tab goes on to the next editor.
                var btn = new Button { Text = b.Caption ?? (b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown ? "▼" : b.Kind == ButtonPredefines.Ellipsis ? "…" : b.Kind == ButtonPredefines.Delete ? "×" : ""), Width = b.Width > 0 ? b.Width : 20, Dock = DockStyle.Right, Margin = Padding.Empty, FlatStyle = FlatStyle.System, Image = b.Image, Enabled = b.Enabled, Tag = b, TabStop = false };
                btn.Height = 20;
                btn.Click += (s, e) => PerformClick(eb);
                buttonPanel.Controls.Add(btn);
            }
            // A popup editor always has its drop-down button, whether or not the designer listed it.
            if (this is PopupBaseEdit && !(this is ComboBoxEdit) && !((RepositoryItemButtonEdit)RI).Buttons.Cast<EditorButton>().Any(b => b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown))
            {
                var drop = new EditorButton(ButtonPredefines.Combo);
                var btn = new Button { Text = "▼", Width = 20, Height = 20, Dock = DockStyle.Right, Margin = Padding.Empty, FlatStyle = FlatStyle.System, TabStop = false };
                btn.Click += (s, e) => PerformClick(drop);
                buttonPanel.Controls.Add(btn);
            }
        }

        public void PerformClick(EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            ButtonClick?.Invoke(this, e);
            ((RepositoryItemButtonEdit)RI).RaiseButtonClick(this, e);
            OnButtonPressed(button);
        }
        internal virtual void OnButtonPressed(EditorButton button) { }
    }

    /// <summary>A button edit whose drop-down button opens a popup form.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        PopupBaseForm popup;
        public event CloseUpEventHandler CloseUp;
        public bool IsPopupOpen => popup != null && popup.Visible;

        protected virtual PopupBaseForm CreatePopupForm() => new PopupBaseForm(this);

        internal override void OnButtonPressed(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown) ShowPopup();
        }

        public virtual void ShowPopup()
        {
            popup = CreatePopupForm();
            popup.StartPosition = FormStartPosition.Manual;
            popup.Location = PointToScreen(new Point(0, Height));
            popup.Show(FindForm());
        }

        public virtual void ClosePopup()
        {
            if (popup == null) return;
            // Hidden first: a CloseUp handler may show a dialog, and a press on it must not close the popup again.
            popup.Hide();
            var val = popup.ResultValue;
            var e = new CloseUpEventArgs(val, popup.Accepted);
            CloseUp?.Invoke(this, e);
            ((RepositoryItemPopupBase)RI).RaiseCloseUp(this, e);
            if (popup.Accepted && e.AcceptValue) UserChanged(e.Value);
            popup.Close();
            popup = null;
        }
    }

    /// <summary>A date editor: a text box and a button that opens a calendar popup.</summary>
    public class DateEdit : PopupBaseEdit
    {
        internal override RepositoryItem CreateDefaultProperties() => new RepositoryItemDateEdit();
        public override string EditorTypeName => "DateEdit";
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)RI;

        public DateTime DateTime
        {
            get => EditValue is DateTime d ? d : DateTime.MinValue;
            set => EditValue = value;
        }

        internal override object ParseText(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            var p = (RepositoryItemDateEdit)RI;
            var fmt = p.EditFormat.FormatString;
            if (!string.IsNullOrEmpty(fmt) && DateTime.TryParseExact(text, fmt, CultureInfo.CurrentCulture, DateTimeStyles.None, out var d)) return d;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
            return EditValue;
        }

        protected override PopupBaseForm CreatePopupForm() => new PopupDateEditForm(this);
    }

    /// <summary>A drop-down list of Properties.Items over a real combo box.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        public event EventHandler SelectedIndexChanged;

        public ComboBoxEdit()
        {
            var cb = (ComboBox)inner;
            cb.SelectedIndexChanged += (s, e) =>
            {
                if (SettingInner) return;
                if (cb.SelectedIndex >= 0) UserChanged(ValueAt(cb.SelectedIndex));
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                ((RepositoryItemComboBox)RI).RaiseSelectedIndexChanged(this, EventArgs.Empty);
            };
            cb.DropDown += (s, e) => FillItems();
        }
        internal override Control CreateInner() => new WheelComboBox { DropDownStyle = ComboBoxStyle.DropDown, FlatStyle = FlatStyle.Standard };

        /// <summary>Mono's ComboBox steps its selection in OnMouseWheel before it raises MouseWheel; as in .NET, this one raises it first and steps only when it is not handled.</summary>
        internal sealed class WheelComboBox : ComboBox
        {
            internal event MouseEventHandler WheelFirst;
            protected override void OnMouseWheel(MouseEventArgs e)
            {
                var h = new HandledMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
                WheelFirst?.Invoke(this, h);
                if (!h.Handled) base.OnMouseWheel(h);
            }
        }
        internal override RepositoryItem CreateDefaultProperties() => new RepositoryItemComboBox();
        public override string EditorTypeName => "ComboBoxEdit";
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)RI;
        internal override bool ShowsButton(EditorButton b) => b.Visible && b.Kind != ButtonPredefines.Combo && b.Kind != ButtonPredefines.DropDown;
        internal ComboBox Combo => (ComboBox)inner;

        internal virtual int ItemCount => ((RepositoryItemComboBox)RI).Items.Count;
        internal virtual object ValueAt(int i) => ((RepositoryItemComboBox)RI).Items[i];
        internal virtual string TextAt(int i) => Convert.ToString(ValueAt(i));

        internal void FillItems()
        {
            var cb = Combo;
            bool was = SettingInner;
            var items = Enumerable.Range(0, ItemCount).Select(TextAt).ToArray();
            if (cb.Items.Count == items.Length && items.Select((t, i) => Equals(cb.Items[i], t)).All(x => x)) return;
            cb.BeginUpdate();
            cb.Items.Clear();
            cb.Items.AddRange(items);
            cb.EndUpdate();
            RefreshEditValue();
        }

        internal override void ApplyAppearance()
        {
            base.ApplyAppearance();
            var p = RI as RepositoryItemComboBox;
            if (p != null) Combo.DropDownStyle = p.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (p != null && p.DropDownRows > 0) Combo.MaxDropDownItems = p.DropDownRows;
            Combo.Enabled = !(p?.ReadOnly ?? false);
        }

        internal virtual int IndexOfValue(object value)
        {
            for (int i = 0; i < ItemCount; i++) if (MemberReader.Same(ValueAt(i), value)) return i;
            return -1;
        }

        internal override void ShowValueCore(object value)
        {
            FillItems();
            int i = IndexOfValue(value);
            var cb = Combo;
            if (i >= 0 && i < cb.Items.Count) cb.SelectedIndex = i;
            else
            {
                cb.SelectedIndex = -1;
                if (cb.DropDownStyle == ComboBoxStyle.DropDown) cb.Text = RI.GetDisplayText(value);
            }
        }

        internal override void OnPropertiesChanged() { FillItems(); base.OnPropertiesChanged(); }

        internal override object ParseText(string text)
        {
            if (Combo.SelectedIndex >= 0) return ValueAt(Combo.SelectedIndex);
            return text;
        }

        public int SelectedIndex
        {
            get => IndexOfValue(EditValue);
            set => EditValue = value >= 0 && value < ItemCount ? ValueAt(value) : null;
        }
        public object SelectedItem { get => SelectedIndex >= 0 ? ValueAt(SelectedIndex) : EditValue; set => EditValue = value; }
        public override void ShowPopup() { FillItems(); Combo.DroppedDown = true; }
        public override void ClosePopup() { Combo.DroppedDown = false; }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
        }
    }

    /// <summary>Shows the DisplayMember of its DataSource's rows and gives back their ValueMember.</summary>
    public class LookUpEditBase : ComboBoxEdit
    {
        internal override RepositoryItem CreateDefaultProperties() => new RepositoryItemLookUpEdit();
        internal RepositoryItemLookUpEditBase LookUpProperties => (RepositoryItemLookUpEditBase)RI;
        internal IList Rows => MemberReader.ToList(LookUpProperties.DataSource);
        internal override int ItemCount => Rows.Count;
        internal override object ValueAt(int i) => MemberReader.Get(Rows[i], LookUpProperties.ValueMember);
        internal override string TextAt(int i) => LookUpProperties.FormatDisplay(MemberReader.Get(Rows[i], LookUpProperties.DisplayMember));
        internal override object ParseText(string text)
        {
            // Typed text takes the row whose display text it is.
            for (int i = 0; i < ItemCount; i++) if (TextAt(i) == text) return ValueAt(i);
            return Combo.SelectedIndex >= 0 ? ValueAt(Combo.SelectedIndex) : (string.IsNullOrEmpty(text) ? null : EditValue);
        }

        /// <summary>The DataSource row whose ValueMember is the EditValue.</summary>
        public object GetSelectedDataRow() => LookUpProperties.GetDataSourceRowByKeyValue(EditValue);
    }

    public class LookUpEdit : LookUpEditBase
    {
        public override string EditorTypeName => "LookUpEdit";
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)RI;
    }

    /// <summary>A check box; EditValue is the bool (or ValueChecked / ValueUnchecked).</summary>
    public class CheckEdit : BaseEdit
    {
        readonly CheckBox box = new CheckBox { Dock = DockStyle.Fill, AutoSize = false };
        public event EventHandler CheckedChanged;

        public CheckEdit()
        {
            Controls.Add(box);
            HookInner(box);
            box.CheckedChanged += (s, e) => { if (!SettingInner) UserChanged(box.Checked ? Props.ValueChecked : Props.ValueUnchecked); };
            box.Text = Props.Caption;
            base.EditValue = Props.ValueUnchecked;
            Size = new Size(75, 19);
        }
        RepositoryItemCheckEdit Props => (RepositoryItemCheckEdit)RI;
        internal override RepositoryItem CreateDefaultProperties() => new RepositoryItemCheckEdit();
        public override string EditorTypeName => "CheckEdit";
        public new RepositoryItemCheckEdit Properties => Props;

        public bool Checked { get => MemberReader.Same(EditValue, Props.ValueChecked); set => EditValue = value ? Props.ValueChecked : Props.ValueUnchecked; }
        public CheckState CheckState { get => Checked ? CheckState.Checked : CheckState.Unchecked; set => Checked = value == CheckState.Checked; }
        public override string Text { get => box.Text; set { Props.Caption = value; } }

        internal override void ShowValueCore(object value) => box.Checked = MemberReader.Same(value, Props.ValueChecked);
        internal override void OnPropertiesChanged() { box.Text = Props.Caption; base.OnPropertiesChanged(); }
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            Props.RaiseCheckedChanged(this, EventArgs.Empty);
        }
        internal override void ApplyAppearance() { base.ApplyAppearance(); box.Enabled = !Props.ReadOnly; }
    }

    /// <summary>An on/off switch over a push-like check box; IsOn is the state.</summary>
    public class ToggleSwitch : BaseEdit
    {
        readonly CheckBox box = new CheckBox { Dock = DockStyle.Fill, Appearance = System.Windows.Forms.Appearance.Button, TextAlign = ContentAlignment.MiddleCenter };
        public ToggleSwitch()
        {
            Controls.Add(box);
            HookInner(box);
            box.CheckedChanged += (s, e) => { if (!SettingInner) UserChanged(box.Checked); };
            base.EditValue = false;
        }
        internal override RepositoryItem CreateDefaultProperties() => new RepositoryItemToggleSwitch();
        public override string EditorTypeName => "ToggleSwitch";
        public new RepositoryItemToggleSwitch Properties => (RepositoryItemToggleSwitch)RI;
        public bool IsOn { get => EditValue is bool b && b; set => EditValue = value; }
        internal override void ShowValueCore(object value) { box.Checked = value is bool b && b; box.Text = box.Checked ? Properties.OnText : Properties.OffText; }
    }

    /// <summary>A text box shown as a link; a click raises OpenLink.</summary>
    public class HyperLinkEdit : ButtonEdit
    {
        public event OpenLinkEventHandler OpenLink;
        public HyperLinkEdit()
        {
            inner.ForeColor = Color.Blue;
            inner.Font = new Font(inner.Font, FontStyle.Underline);
            inner.Cursor = Cursors.Hand;
            inner.Click += (s, e) => ShowBrowser();
        }
        internal override RepositoryItem CreateDefaultProperties() => new RepositoryItemHyperLinkEdit();
        public override string EditorTypeName => "HyperLinkEdit";
        public new RepositoryItemHyperLinkEdit Properties => (RepositoryItemHyperLinkEdit)RI;
        public void ShowBrowser()
        {
            var e = new OpenLinkEventArgs(EditValue);
            OpenLink?.Invoke(this, e);
            ((RepositoryItemHyperLinkEdit)RI).RaiseOpenLink(this, e);
            if (!e.Handled && e.EditValue != null) try { System.Diagnostics.Process.Start(e.EditValue.ToString()); } catch { }
        }
    }

    /// <summary>A picture box; EditValue is the image.</summary>
    public class PictureEdit : BaseEdit
    {
        readonly PictureBox box = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        public PictureEdit() { Controls.Add(box); HookInner(box); }
        internal override RepositoryItem CreateDefaultProperties() => new RepositoryItemPictureEdit();
        public override string EditorTypeName => "PictureEdit";
        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)RI;
        public Image Image { get => EditValue as Image; set => EditValue = value; }
        internal override void ShowValueCore(object value) => box.Image = value as Image;
    }

    /// <summary>A marquee progress bar.</summary>
    public class MarqueeProgressBarControl : BaseEdit
    {
        readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill, Style = ProgressBarStyle.Marquee };
        public MarqueeProgressBarControl() { Controls.Add(bar); }
        internal override RepositoryItem CreateDefaultProperties() => new RepositoryItemMarqueeProgressBar();
        public override string EditorTypeName => "MarqueeProgressBarControl";
        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)RI;
        internal override void OnPropertiesChanged() { bar.Style = Properties.Stopped ? ProgressBarStyle.Blocks : ProgressBarStyle.Marquee; base.OnPropertiesChanged(); }
    }

    public class RadioGroup : BaseEdit
    {
        readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
        public event EventHandler SelectedIndexChanged;
        public RadioGroup() { Controls.Add(panel); }
        internal override void OnPropertiesChanged() { Build(); base.OnPropertiesChanged(); }
        internal override RepositoryItem CreateDefaultProperties() => new RepositoryItemRadioGroup();
        public override string EditorTypeName => "RadioGroup";
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)RI;
        void Build()
        {
            panel.Controls.Clear();
            foreach (RadioGroupItem it in Properties.Items)
            {
                var item = it;
                var rb = new RadioButton { Text = it.Description, AutoSize = true, Tag = it };
                rb.CheckedChanged += (s, e) => { if (rb.Checked && !SettingInner) UserChanged(item.Value); };
                panel.Controls.Add(rb);
            }
            RefreshEditValue();
        }
        internal override void ShowValueCore(object value) { foreach (RadioButton rb in panel.Controls) rb.Checked = MemberReader.Same(((RadioGroupItem)rb.Tag).Value, value); }
        public int SelectedIndex
        {
            get { for (int i = 0; i < Properties.Items.Count; i++) if (MemberReader.Same(Properties.Items[i].Value, EditValue)) return i; return -1; }
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
        }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class PopupContainerControl : Panel
    {
        public PopupContainerEdit OwnerEdit { get; set; }
    }

    /// <summary>A button edit whose drop-down shows a PopupContainerControl.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        internal override RepositoryItem CreateDefaultProperties() => new RepositoryItemPopupContainerEdit();
        public override string EditorTypeName => "PopupContainerEdit";
        public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)RI;
        protected override PopupBaseForm CreatePopupForm()
        {
            var f = new PopupBaseForm(this);
            var c = ((RepositoryItemPopupContainerEdit)RI).PopupControl;
            // The popup takes PopupFormSize, but no lower than its controls reach.
            var size = ((RepositoryItemPopupContainerEdit)RI).PopupFormSize;
            if (c != null) { c.OwnerEdit = this; f.ClientSize = size.IsEmpty ? c.Size : new Size(size.Width, Math.Max(size.Height, c.Controls.Cast<Control>().Select(x => x.Bottom + x.Top).DefaultIfEmpty(0).Max())); c.Dock = DockStyle.Fill; f.Controls.Add(c); c.Visible = true; }
            return f;
        }
    }

    /// <summary>A label; AutoSizeMode grows it with its text.</summary>
    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode;
        public LabelControl() { AutoSize = true; Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); TextAlign = Appearance.TextOptions.ToContentAlignment(); }; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        /// <summary>
        /// Vertical turns AutoSize off here, so the label keeps its size. In the library, Vertical
        /// keeps the width, wraps the text and grows the height to fit.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode { get => autoSizeMode; set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; } }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// SuperTip and ToolTip are only stored on this label, so hovering shows nothing. In the
        /// library, the label shows them as hints.
        /// </summary>
        public SuperToolTip SuperTip { get; set; }
        /// <summary>
        /// BorderStyle, LineStyle and LineOrientation are stored only, and no border or line is
        /// drawn. The library draws them.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        public LabelLineStyle LineStyle { get; set; }
        public LineOrientation LineOrientation { get; set; }
        public ImageAlignToText ImageAlignToText { get; set; }
        public bool AutoSizeInLayoutControl { get; set; }
        public string ToolTip { get; set; }
    }
    public enum LabelLineStyle { Default, Solid }
    public enum LineOrientation { Default, Horizontal, Vertical }
    public enum ImageAlignToText { None, LeftCenter, TopCenter }

    /// <summary>A push button.</summary>
    public class SimpleButton : Button
    {
        SuperToolTip superTip;
        public SimpleButton() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public ImageLocation ImageLocation { get; set; }
        public BorderStyles ButtonStyle { get; set; }
        /// <summary>
        /// AllowFocus is stored only, so the button still takes the focus when it is false. In the
        /// library, false keeps the button from being focused.
        /// </summary>
        public bool AllowFocus { get; set; } = true;
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; ToolTipController.DefaultController.SetSuperTip(this, value); } }
        /// <summary>
        /// This ToolTip is stored only and never shown. Unlike SuperTip above, it is not handed to
        /// the tool tip controller, while the library shows it as the button's hint.
        /// </summary>
        public string ToolTip { get; set; }
    }

    /// <summary>A panel with a border.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        BorderStyles borderStyle;
        public PanelControl() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public new BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
        public string ToolTip { get; set; }
    }

    /// <summary>A group box with a caption.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public GroupControl() { AppearanceCaption.Changed += (s, e) => AppearanceCaption.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// ShowCaption is stored only, and the group box keeps its caption when it is false. In the
        /// library, false hides the caption.
        /// </summary>
        public bool ShowCaption { get; set; } = true;
    }

    public class XtraForm : Form
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class XtraUserControl : UserControl
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button) { Button = button; }
        public NavigatorButton Button { get; }
        public bool Handled { get; set; }
    }
    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);
    public class NavigatorButton
    {
        public NavigatorButton(NavigatorButtonType type) { ButtonType = type; }
        public NavigatorButtonType ButtonType { get; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Ellipsis, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Delete, Search, Clear, Combo, DropDown, SpinUp, SpinDown, SpinRight, SpinLeft }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BestFitMode { None, BestFit, BestFitResizePopup }
    public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }
    public enum PopupBorderStyles { Default, Simple, Flat, Style3D, NoBorder }
    public enum SearchMode { None, OnlyInPopup, AutoComplete, AutoFilter }
    public enum ShowDropDown { Never, SingleClick, DoubleClick }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class ProcessNewValueEventArgs : EventArgs
    {
        public ProcessNewValueEventArgs(object displayValue) { DisplayValue = displayValue; }
        public object DisplayValue { get; set; }
        public bool Handled { get; set; }
    }

    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class SpinEventArgs : EventArgs
    {
        public SpinEventArgs(bool isSpinUp) { IsSpinUp = isSpinUp; }
        public bool IsSpinUp { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value, bool accept) { Value = value; AcceptValue = accept; }
        public object Value { get; set; }
        public bool AcceptValue { get; set; }
    }
    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        /// <summary>
        /// This constructor drops imageLocation, shortcut, appearance and enableImageTransparency.
        /// A shortcut key therefore never presses the button here, while the library keeps these
        /// settings and presses the button on its shortcut.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, DevExpress.Utils.KeyShortcut shortcut, SerializableAppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        { Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; Image = image; ToolTip = toolTip; Tag = tag; SuperTip = superTip; }
        /// <summary>
        /// As above, the image location, shortcut, all four appearances and the tool tip anchor are
        /// dropped. Only the listed properties are kept.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, DevExpress.Utils.KeyShortcut shortcut, SerializableAppearanceObject appearance, SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed, SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, DevExpress.Utils.ToolTipAnchor toolTipAnchor)
        { Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; Image = image; ToolTip = toolTip; Tag = tag; SuperTip = superTip; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        /// <summary>
        /// IsLeft is stored only. BuildButtons docks every button on the right, while the library
        /// puts left buttons at the editor's left edge.
        /// </summary>
        public bool IsLeft { get; set; }
        public Image Image { get; set; }
        /// <summary>
        /// ToolTip and SuperTip are stored only and are never shown over the button here. The
        /// library shows them as the button's hint.
        /// </summary>
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public int Index { get; internal set; }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    /// <summary>Gives the editors' own texts; a derived localizer set as Active replaces them.</summary>
    public class Localizer
    {
        static Localizer active = new Localizer();
        public static Localizer Active { get => active; set => active = value ?? new Localizer(); }
        /// <summary>
        /// The stub gives the enum member's name as the text, so the date popup's clear button
        /// reads DateEditClear. The library's default localizer gives a readable English caption.
        /// </summary>
        public virtual string GetLocalizedString(StringId id) => id.ToString();
    }
    public enum StringId { None, OK, Cancel, DateEditToday, DateEditClear, CalcButtonMC, TextEditMenuCopy, TextEditMenuCut, TextEditMenuPaste, TextEditMenuDelete, TextEditMenuSelectAll, TextEditMenuUndo }

    public class EditorButtonCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;
        public EditorButton this[int index] => (EditorButton)List[index];
        public int Add(EditorButton b) { b.Index = List.Count; int i = List.Add(b); CollectionChanged?.Invoke(this, EventArgs.Empty); return i; }
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) { b.Index = List.Count; List.Add(b); } CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() => CollectionChanged?.Invoke(this, EventArgs.Empty);
    }

    public class ComboBoxItemCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;
        public object this[int index] { get => List[index]; set { List[index] = value; Changed(); } }
        public int Add(object item) { int i = List.Add(item); Changed(); return i; }
        public void AddRange(object[] items) { foreach (var i in items) List.Add(i); Changed(); }
        public void AddRange(ICollection items) { foreach (var i in items) List.Add(i); Changed(); }
        public void Insert(int index, object item) { List.Insert(index, item); Changed(); }
        public void Remove(object item) { List.Remove(item); Changed(); }
        public bool Contains(object item) => List.Contains(item);
        public int IndexOf(object item) => List.IndexOf(item);
        /// <summary>
        /// BeginUpdate and EndUpdate do nothing here, so each Add, Insert or Remove raises
        /// CollectionChanged, and the owning combo refills each time. The library holds change
        /// notices back until EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        protected override void OnClearComplete() => Changed();
        protected override void OnRemoveComplete(int index, object value) => Changed();
        void Changed() => CollectionChanged?.Invoke(this, EventArgs.Empty);
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Enabled is stored only. RadioGroup.Build creates every item's radio button enabled,
        /// while the library disables an item whose Enabled is false.
        /// </summary>
        public bool Enabled { get; set; } = true;
    }

    public class RadioGroupItemCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;
        public RadioGroupItem this[int index] => (RadioGroupItem)List[index];
        public int Add(RadioGroupItem item) { int i = List.Add(item); CollectionChanged?.Invoke(this, EventArgs.Empty); return i; }
        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) List.Add(i); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() => CollectionChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A column of a lookup's drop-down.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, int width) { FieldName = fieldName; Width = width; }
        public LookUpColumnInfo(string fieldName, int width, string caption) { FieldName = fieldName; Width = width; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width) { FieldName = fieldName; Caption = caption; Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
        { FieldName = fieldName; Caption = caption; Width = width; FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment) { SortOrder = sortOrder; }
        /// <summary>
        /// The allowSort argument is dropped. The library keeps it to allow or forbid sorting by
        /// that column.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder, DefaultBoolean allowSort)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment, sortOrder) { }
        /// <summary>
        /// These column settings are stored only. The stub's lookup drop-down is a plain combo list
        /// of DisplayMember texts, while the library shows these columns with their captions and
        /// widths.
        /// </summary>
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 20;
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; } = true;
        public HorzAlignment Alignment { get; set; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
    }

    public class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index] => (LookUpColumnInfo)List[index];
        public LookUpColumnInfo this[string fieldName] => List.Cast<LookUpColumnInfo>().FirstOrDefault(c => c.FieldName == fieldName);
        public int Add(LookUpColumnInfo c) => List.Add(c);
        public void AddRange(LookUpColumnInfo[] cols) { foreach (var c in cols) List.Add(c); }
    }
}

namespace DevExpress.Utils
{
    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut();
        public KeyShortcut() { }
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }
    public enum ToolTipAnchor { Default, Object, Cursor }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        /// <summary>
        /// EditMask is stored only, and the text box accepts any typed character. Only a Numeric
        /// MaskType changes parsing, into a decimal. In the library, a mask limits input to its
        /// pattern.
        /// </summary>
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool BeepOnError { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
    }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>A borderless form that opens below a popup editor; a mouse press outside it closes it.</summary>
    public class PopupBaseForm : Form, IMessageFilter
    {
        public PopupBaseForm(PopupBaseEdit owner)
        {
            OwnerEdit = owner;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            ControlBox = false;
            Text = "";
            Deactivate += (s, e) => { if (Visible && OwnerEdit.IsPopupOpen) OwnerEdit.ClosePopup(); };
            // Deactivate never comes without a window manager: the presses are watched instead.
            Load += (s, e) => Application.AddMessageFilter(this);
            FormClosed += (s, e) => Application.RemoveMessageFilter(this);
        }
        public bool PreFilterMessage(ref Message m)
        {
            // WM_LBUTTONDOWN, WM_RBUTTONDOWN, WM_MBUTTONDOWN, WM_NCLBUTTONDOWN on a form other than this one and the popups
            // opened from it (a combo box's list belongs to no form).
            if ((m.Msg == 0x201 || m.Msg == 0x204 || m.Msg == 0x207 || m.Msg == 0xA1) && Visible && OwnerEdit.IsPopupOpen && !Holds(Control.FromChildHandle(m.HWnd)?.FindForm()))
                OwnerEdit.ClosePopup();
            return false;
        }
        bool Holds(Form f) => f == null || f == this || f is PopupBaseForm p && Holds(p.OwnerEdit.FindForm());
        public PopupBaseEdit OwnerEdit { get; }
        public bool Accepted { get; set; }
        public object ResultValue { get; set; }
        /// <summary>Takes a value chosen in the popup and closes it.</summary>
        public void ClosePopup(object value) { ResultValue = value; Accepted = true; OwnerEdit.ClosePopup(); }
    }

    /// <summary>The date editor's popup: a month calendar with a clear button.</summary>
    public class PopupDateEditForm : PopupBaseForm
    {
        public PopupDateEditForm(DateEdit owner) : base(owner)
        {
            Calendar = new CalendarControl();
            Calendar.Dock = DockStyle.Fill;
            Controls.Add(Calendar);
            if (owner.EditValue is DateTime d) Calendar.Month.SetDate(d);
            Calendar.Month.DateSelected += (s, e) => ClosePopup(e.Start.Date);
            Calendar.ClearButton.Visible = owner.Properties.ShowClear;
            Calendar.ClearButton.Click += (s, e) => ClosePopup(null);
            ClientSize = new Size(Calendar.Month.Width + 8, Calendar.Month.Height + 36);
        }
        public CalendarControl Calendar { get; }
    }

    public class CalendarControl : Panel
    {
        public CalendarControl()
        {
            Month = new MonthCalendar { MaxSelectionCount = 1, Dock = DockStyle.Top };
            ClearButton = new SimpleButton { Text = Localizer.Active.GetLocalizedString(StringId.DateEditClear), Dock = DockStyle.Bottom };
            Controls.Add(Month);
            Controls.Add(ClearButton);
        }
        public MonthCalendar Month { get; }
        public SimpleButton ClearButton { get; }
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>Maps an editor's name to its editor and repository item types.</summary>
    public class EditorClassInfo
    {
        /// <summary>
        /// The viewInfoType, painter and designTimeVisible arguments are dropped, and only the name
        /// and two types are kept. The library keeps all of them to create and draw the editor.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, DevExpress.XtraEditors.Drawing.BaseEditPainter painter, bool designTimeVisible)
        { Name = name; EditorType = editorType; PropertiesType = propertiesType; }
        public string Name { get; }
        public Type EditorType { get; }
        public Type PropertiesType { get; }
    }

    public class EditorClassInfoCollection : CollectionBase
    {
        public EditorClassInfo this[string name] => List.Cast<EditorClassInfo>().LastOrDefault(i => i.Name == name);
        public int Add(EditorClassInfo info) => this[info.Name] != null && this[info.Name].PropertiesType == info.PropertiesType ? List.IndexOf(this[info.Name]) : List.Add(info);
        public bool Contains(string name) => this[name] != null;
    }

    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
    }

    /// <summary>Names the static method that registers a repository item.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        /// <summary>
        /// The method name is dropped, and nothing here calls the named method. In the library, the
        /// attribute keeps the name as RegisterMethodName so that the named method can be called to
        /// register the repository item.
        /// </summary>
        public UserRepositoryItemAttribute(string registerMethodName) { }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo { }
    public class TextEditViewInfo : BaseEditViewInfo { }
    public class ButtonEditViewInfo : TextEditViewInfo { }
    public class PopupBaseEditViewInfo : ButtonEditViewInfo { }
    public class DateEditViewInfo : PopupBaseEditViewInfo { }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter { }
    public class TextEditPainter : BaseEditPainter { }
    public class ButtonEditPainter : TextEditPainter { }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9, None }

    /// <summary>Marks editors with an error icon and text, through a Windows Forms ErrorProvider.</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        readonly ErrorProvider provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        readonly Dictionary<Control, string> errors = new Dictionary<Control, string>();
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) { container?.Add(this); }
        public ContainerControl ContainerControl { get => provider.ContainerControl; set => provider.ContainerControl = value; }
        public void SetError(Control control, string text) => SetError(control, text, ErrorType.Default);
        /// <summary>
        /// The ErrorType is dropped, so every type shows the same ErrorProvider icon. In the
        /// library, the type picks the icon, such as information, warning or critical.
        /// </summary>
        public void SetError(Control control, string text, ErrorType type)
        {
            provider.SetError(control, text ?? "");
            if (string.IsNullOrEmpty(text)) errors.Remove(control); else errors[control] = text;
            if (control is BaseEdit be) be.ErrorText = text;
        }
        public string GetError(Control control) => errors.TryGetValue(control, out var t) ? t : "";
        public bool HasErrors => errors.Count > 0;
        public void ClearErrors() { foreach (var c in errors.Keys.ToList()) provider.SetError(c, ""); errors.Clear(); }
        public void SetIconAlignment(Control control, ErrorIconAlignment alignment) => provider.SetIconAlignment(control, alignment);
        protected override void Dispose(bool disposing) { if (disposing) provider.Dispose(); base.Dispose(disposing); }
    }
}
