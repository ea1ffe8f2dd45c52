// Stand-in for the DevExpress repository items (DevExpress.XtraEditors.Repository), written from this
// code's calls. A repository item holds an editor's settings; grids and tree lists create a real
// editor from it (CreateEditor) to edit a cell, and show a cell's text through GetDisplayText.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed(); } }
        public bool AllowFocused { get; set; } = true;
        public RepositoryItem() { Appearance.Changed += (s, e) => Changed(); }
        /// <summary>Tells the editor that uses this item to show a changed setting.</summary>
        internal void Changed() => OwnerEdit?.OnPropertiesChanged();
        public object Tag { get; set; }
        public string NullText { get; set; } = "";
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public BaseEdit OwnerEdit { get; private set; }
        public virtual string EditorTypeName => "BaseEdit";
        public ExportMode ExportMode { get; set; }

        public int BestFitWidth { get; set; } = -1;
        public event EventHandler EditValueChanged;
        public event MouseEventHandler MouseWheel;
        public event ConvertEditValueEventHandler ParseEditValue;
        internal void RaiseMouseWheel(object sender, MouseEventArgs e) => MouseWheel?.Invoke(sender, e);

        /// <summary>Lets ParseEditValue handlers turn what the user typed into the value.</summary>
        internal object Parse(object sender, object value)
        {
            if (ParseEditValue == null) return value;
            var e = new ConvertEditValueEventArgs(value);
            ParseEditValue(sender, e);
            return e.Value;
        }
        public event ChangingEventHandler EditValueChanging;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event EventHandler Leave;

        internal void SetOwnerEdit(BaseEdit edit) => OwnerEdit = edit;
        internal void RaiseEditValueChanged(object sender, EventArgs e) => EditValueChanged?.Invoke(sender, e);
        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) => EditValueChanging?.Invoke(sender, e);
        internal void RaiseKeyDown(object sender, KeyEventArgs e) => KeyDown?.Invoke(sender, e);
        internal void RaiseKeyUp(object sender, KeyEventArgs e) => KeyUp?.Invoke(sender, e);
        internal void RaiseLeave(object sender, EventArgs e) => Leave?.Invoke(sender, e);

        /// <summary>The text a cell or editor shows for a value.</summary>
        public virtual string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return NullText ?? "";
            return DisplayFormat.GetDisplayText(value);
        }

        /// <summary>A new editor of this item's kind that uses this item as its Properties.</summary>
        public BaseEdit CreateEditor()
        {
            var info = Registrator.EditorRegistrationInfo.Default.Editors[EditorTypeName];
            var edit = info != null ? (BaseEdit)Activator.CreateInstance(info.EditorType) : CreateDefaultEditor();
            edit.UseProperties(this);
            return edit;
        }
        internal virtual BaseEdit CreateDefaultEditor() => new TextEdit();

        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public enum ExportMode { Default, Value, DisplayText }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public override string EditorTypeName => "TextEdit";
        internal override BaseEdit CreateDefaultEditor() => new TextEdit();
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get; set; }
        char passwordChar;
        public char PasswordChar { get => passwordChar; set { passwordChar = value; Changed(); } }
        public DefaultBoolean AllowNullInput { get; set; }
        public bool ShowMenu { get; set; } = true;
        public override string GetDisplayText(object value)
        {
            if (value != null && value != DBNull.Value && string.IsNullOrEmpty(DisplayFormat.FormatString) && Mask.MaskType == MaskType.Numeric && Mask.UseMaskAsDisplayFormat && value is IFormattable f && !string.IsNullOrEmpty(Mask.EditMask))
                return f.ToString(Mask.EditMask, null);
            return base.GetDisplayText(value);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons.CollectionChanged += (s, e) => Changed();
            // A plain button editor starts with its one button (the code sets Buttons[0]); popup editors add their own.
            if (GetType() == typeof(RepositoryItemButtonEdit)) Buttons.Add(new EditorButton());
        }
        public override string EditorTypeName => "ButtonEdit";
        internal override BaseEdit CreateDefaultEditor() => new ButtonEdit();
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public BorderStyles ButtonsStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) => ButtonClick?.Invoke(sender, e);
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public int PopupWidth { get; set; }
        public Size PopupFormMinSize { get; set; }
        public Size PopupFormSize { get; set; }
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public ShowDropDown ShowDropDown { get; set; }
        public event CloseUpEventHandler CloseUp;
        internal void RaiseCloseUp(object sender, CloseUpEventArgs e) => CloseUp?.Invoke(sender, e);
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit() { DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "d"; EditFormat.FormatType = FormatType.DateTime; EditFormat.FormatString = "d"; }
        public override string EditorTypeName => "DateEdit";
        internal override BaseEdit CreateDefaultEditor() => new DateEdit();
        public bool ShowClear { get; set; } = true;
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "TimeEdit";
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "ComboBoxEdit";
        internal override BaseEdit CreateDefaultEditor() => new ComboBoxEdit();
        public RepositoryItemComboBox() { Items.CollectionChanged += (s, e) => Changed(); }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool AutoComplete { get; set; } = true;
        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object sender, EventArgs e) => SelectedIndexChanged?.Invoke(sender, e);
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemComboBox
    {
        object dataSource; string displayMember = "", valueMember = "";
        public object DataSource { get => dataSource; set { dataSource = value; Changed(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; Changed(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; Changed(); } }
        public BestFitMode BestFitMode { get; set; }
        public SearchMode SearchMode { get; set; }
        public bool ShowFooter { get; set; } = true;
        public bool ShowHeader { get; set; } = true;

        /// <summary>The DataSource row whose ValueMember equals the value.</summary>
        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            foreach (var row in XtraEditors.MemberReader.ToList(dataSource))
                if (XtraEditors.MemberReader.Same(XtraEditors.MemberReader.Get(row, valueMember), keyValue)) return row;
            return null;
        }
        public object GetDisplayValueByKeyValue(object keyValue) => XtraEditors.MemberReader.Get(GetDataSourceRowByKeyValue(keyValue), displayMember);
        internal string FormatDisplay(object v) => v == null || v == DBNull.Value ? "" : DisplayFormat.GetDisplayText(v);
        public override string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return NullText ?? "";
            var row = GetDataSourceRowByKeyValue(value);
            return row == null ? (NullText ?? "") : FormatDisplay(XtraEditors.MemberReader.Get(row, displayMember));
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public override string EditorTypeName => "LookUpEdit";
        internal override BaseEdit CreateDefaultEditor() => new LookUpEdit();
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public int PopupWidth { get; set; }

        /// <summary>One column for each public member of the DataSource's rows.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            var rows = XtraEditors.MemberReader.ToList(DataSource);
            PropertyDescriptorCollection props = rows is ITypedList tl ? tl.GetItemProperties(null) : rows.Count > 0 ? TypeDescriptor.GetProperties(rows[0]) : null;
            if (props == null) return;
            foreach (PropertyDescriptor p in props) Columns.Add(new LookUpColumnInfo(p.Name, p.DisplayName));
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public event EventHandler CheckedChanged;
        public override string EditorTypeName => "CheckEdit";
        internal override BaseEdit CreateDefaultEditor() => new CheckEdit();
        public string Caption { get => caption; set { caption = value ?? ""; Changed(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        internal void RaiseCheckedChanged(object sender, EventArgs e) => CheckedChanged?.Invoke(sender, e);
        public override string GetDisplayText(object value) => XtraEditors.MemberReader.Same(value, ValueChecked) ? "☑" : "☐";
    }

    public class RepositoryItemToggleSwitch : RepositoryItem
    {
        public override string EditorTypeName => "ToggleSwitch";
        internal override BaseEdit CreateDefaultEditor() => new ToggleSwitch();
        public string OnText { get; set; } = "On";
        public string OffText { get; set; } = "Off";
        public override string GetDisplayText(object value) => value is bool b && b ? OnText : OffText;
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "HyperLinkEdit";
        internal override BaseEdit CreateDefaultEditor() => new HyperLinkEdit();
        public string Caption { get; set; }
        public event OpenLinkEventHandler OpenLink;
        internal void RaiseOpenLink(object sender, OpenLinkEventArgs e) => OpenLink?.Invoke(sender, e);
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public override string EditorTypeName => "PictureEdit";
        internal override BaseEdit CreateDefaultEditor() => new PictureEdit();
        public bool ShowMenu { get; set; } = true;
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public override string EditorTypeName => "MarqueeProgressBarControl";
        internal override BaseEdit CreateDefaultEditor() => new MarqueeProgressBarControl();
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        bool stopped;
        public bool Stopped { get => stopped; set { stopped = value; Changed(); } }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public override string EditorTypeName => "RadioGroup";
        internal override BaseEdit CreateDefaultEditor() => new RadioGroup();
        public RepositoryItemRadioGroup() { Items.CollectionChanged += (s, e) => Changed(); }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get; set; }
        public override string GetDisplayText(object value)
        {
            foreach (RadioGroupItem i in Items) if (XtraEditors.MemberReader.Same(i.Value, value)) return i.Description;
            return base.GetDisplayText(value);
        }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "PopupContainerEdit";
        internal override BaseEdit CreateDefaultEditor() => new PopupContainerEdit();
        public PopupContainerControl PopupControl { get; set; }
        public bool ShowPopupCloseButton { get; set; } = true;
        public bool PopupSizeable { get; set; } = true;
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] => (RepositoryItem)List[index];
        public int Add(RepositoryItem item) => List.Contains(item) ? List.IndexOf(item) : List.Add(item);
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
        public bool Contains(RepositoryItem item) => List.Contains(item);
    }
}

