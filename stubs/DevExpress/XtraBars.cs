// Stand-in for the DevExpress bars, navigation bar and tab control (DevExpress.XtraBars,
// DevExpress.XtraNavBar, DevExpress.XtraTab), written from this code's calls. A BarManager's bars
// are Windows Forms tool strips whose items raise ItemClick; a NavBarControl shows its groups' links
// as link labels and raises SelectedLinkChanged when one is clicked; an XtraTabControl is a Windows
// Forms tab control whose page changes raise SelectedPageChanging and SelectedPageChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A command; each link of it is a tool strip item that raises ItemClick when clicked.</summary>
    public class BarItem : Component
    {
        string caption; bool enabled = true; Image glyph;
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public int Id { get; set; }
        public string Caption { get => caption; set { caption = value; Update(); } }
        public bool Enabled { get => enabled; set { enabled = value; Update(); } }
        public Image Glyph { get => glyph; set { glyph = value; Update(); } }
        /// <summary>
        /// ImageIndex and the manager's Images are not used: a link shows only Glyph, whereas
        /// DevExpress draws the image at ImageIndex in the manager's Images when no Glyph is set.
        /// </summary>
        public int ImageIndex { get; set; } = -1;
        /// <summary>
        /// SuperTip is shown only as the plain text of a tool strip tool tip, without the layout of
        /// a DevExpress super tool tip.
        /// </summary>
        public SuperToolTip SuperTip { get; set; }
        public object Tag { get; set; }
        public event ItemClickEventHandler ItemClick;
        public void PerformClick()
        {
            var e = new ItemClickEventArgs(this, null);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }
        internal virtual ToolStripItem CreateView() { var b = new ToolStripButton(); b.Click += (s, e) => PerformClick(); return b; }
        internal ToolStripItem NewView() { var v = CreateView(); Views.Add(v); Apply(v); return v; }
        internal virtual void Apply(ToolStripItem v)
        {
            v.Text = caption; v.Enabled = enabled; v.Image = glyph; v.ToolTipText = SuperTip?.ToString();
            v.DisplayStyle = glyph != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
        }
        void Update() { foreach (var v in Views) Apply(v); }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Manager = manager; Caption = caption; manager?.Items.Add(this); }
    }

    public class BarCheckItem : BarItem
    {
        bool check;
        public event ItemClickEventHandler CheckedChanged;
        public bool Checked { get => check; set { if (check == value) return; check = value; foreach (var v in Views) Apply(v); CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null)); } }
        internal override ToolStripItem CreateView() { var b = new ToolStripButton { CheckOnClick = false }; b.Click += (s, e) => { Checked = !Checked; PerformClick(); }; return b; }
        internal override void Apply(ToolStripItem v) { base.Apply(v); if (v is ToolStripButton b) b.Checked = check; }
    }

    /// <summary>A drop-down of links.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { ItemLinks = new BarItemLinkCollection(this); }
        public BarItemLinkCollection ItemLinks { get; }
        internal override ToolStripItem CreateView()
        {
            var d = new ToolStripDropDownButton();
            d.DropDownOpening += (s, e) => { d.DropDownItems.Clear(); foreach (BarItemLink l in ItemLinks) { if (l.BeginGroup && d.DropDownItems.Count > 0) d.DropDownItems.Add(new ToolStripSeparator()); d.DropDownItems.Add(l.Item.NewView()); } };
            d.DropDownItems.Add(new ToolStripMenuItem(" "));
            return d;
        }
        public void AddItems(BarItem[] items) { foreach (var i in items) ItemLinks.Add(i); }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        public string Caption => Item.Caption;
    }

    public class BarItemLinkCollection : IEnumerable
    {
        readonly List<BarItemLink> links = new List<BarItemLink>();
        readonly object owner;
        internal event EventHandler Changed;
        internal BarItemLinkCollection(object owner) { this.owner = owner; }
        public BarItemLink this[int index] => links[index];
        public int Count => links.Count;
        public BarItemLink Add(BarItem item) => Add(item, false);
        public BarItemLink Add(BarItem item, bool beginGroup) { var l = new BarItemLink(item, beginGroup); links.Add(l); Changed?.Invoke(this, EventArgs.Empty); return l; }
        public void AddRange(BarItem[] items) { foreach (var i in items) links.Add(new BarItemLink(i, false)); Changed?.Invoke(this, EventArgs.Empty); }
        public void Clear() { links.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
        public IEnumerator GetEnumerator() => links.GetEnumerator();
    }

    /// <summary>A bar: a tool strip in the manager's dock control.</summary>
    public class Bar
    {
        internal readonly ToolStrip Strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
        public Bar() { ItemLinks = new BarItemLinkCollection(this); ItemLinks.Changed += (s, e) => Build(); }
        public Bar(BarManager manager, string name) : this() { BarName = name; manager?.Bars.Add(this); }
        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        public string Text { get => Strip.Text; set => Strip.Text = value; }
        public BarItemLinkCollection ItemLinks { get; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        /// <summary>
        /// DockCol and DockRow are only stored; the strip is placed by DockStyle alone, while
        /// DevExpress arranges the bars in a dock by row and column.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public bool Visible { get => Strip.Visible; set => Strip.Visible = value; }
        /// <summary>
        /// Appearance is not applied to the strip, unlike DevExpress, which draws the bar with it.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);
        internal void Build()
        {
            Strip.Items.Clear();
            foreach (BarItemLink l in ItemLinks)
            {
                if (l.BeginGroup && Strip.Items.Count > 0) Strip.Items.Add(new ToolStripSeparator());
                Strip.Items.Add(l.Item.NewView());
            }
        }
    }

    public class Bars : CollectionBase
    {
        readonly BarManager manager;
        internal Bars(BarManager manager) { this.manager = manager; }
        public Bar this[int index] => (Bar)List[index];
        public Bar this[string name] => List.Cast<Bar>().FirstOrDefault(b => b.BarName == name);
        public int Add(Bar bar) { bar.Manager = manager; int i = List.Add(bar); manager.Place(bar); return i; }
        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
    }

    public class BarManagerItems : CollectionBase
    {
        readonly BarManager manager;
        internal BarManagerItems(BarManager manager) { this.manager = manager; }
        public BarItem this[int index] => (BarItem)List[index];
        public int Add(BarItem item) { item.Manager = manager; return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
    }

    /// <summary>Holds the bars and items; places each bar's tool strip in the dock control of its side.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        Control form;
        public BarManager() { Bars = new Bars(this); Items = new BarManagerItems(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public Bars Bars { get; }
        public BarManagerItems Items { get; }
        public BarDockControlCollection DockControls { get; } = new BarDockControlCollection();
        public Control Form { get => form; set { form = value; foreach (Bar b in Bars) Place(b); } }
        /// <summary>
        /// StatusBar is only stored: the bar goes where its DockStyle puts it, whereas DevExpress
        /// shows the status bar along the form's bottom with status bar painting.
        /// </summary>
        public Bar StatusBar { get; set; }
        public object Images { get; set; }
        public int MaxItemId { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
        public event ItemClickEventHandler ItemClick;
        internal void RaiseItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);
        public void BeginInit() { }
        public void EndInit() { foreach (Bar b in Bars) Place(b); }

        internal void Place(Bar bar)
        {
            var dock = DockControls.Cast<BarDockControl>().FirstOrDefault(d => d.Dock == DockFor(bar.DockStyle));
            Control host = dock ?? form;
            if (host == null) return;
            bar.Build();
            bar.Strip.Dock = DockFor(bar.DockStyle);
            if (bar.Strip.Parent != host) { bar.Strip.Parent?.Controls.Remove(bar.Strip); host.Controls.Add(bar.Strip); }
            if (dock != null) dock.Height = Math.Max(dock.Height, bar.Strip.PreferredSize.Height);
        }
        /// <summary>
        /// None and Standalone bars dock at the top here; in DevExpress a None bar floats and a
        /// Standalone bar sits in a StandaloneBarDockControl.
        /// </summary>
        static DockStyle DockFor(BarDockStyle s) => s == BarDockStyle.Bottom ? DockStyle.Bottom : s == BarDockStyle.Left ? DockStyle.Left : s == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
    }

    public class BarDockControlCollection : CollectionBase
    {
        public BarDockControl this[int index] => (BarDockControl)List[index];
        public int Add(BarDockControl c) => List.Add(c);
    }

    /// <summary>The strip of a form's side that holds the bars docked there.</summary>
    public class BarDockControl : Panel
    {
        BarManager manager;
        public BarDockControl() { AutoSize = false; Height = 0; }
        public BarManager Manager
        {
            get => manager;
            set { manager = value; if (value != null && !value.DockControls.Cast<BarDockControl>().Contains(this)) value.DockControls.Add(this); if (value != null) foreach (Bar b in value.Bars) value.Place(b); }
        }
    }
}

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }
    [Flags] public enum NavBarDragDrop { None = 0, AllowDrag = 1, AllowDrop = 2, AllowOuterDrop = 4, Default = 8 }

    public class NavBarAppearances
    {
        public AppearanceObject Background { get; } = new AppearanceObject();
        public AppearanceObject GroupBackground { get; } = new AppearanceObject();
        public AppearanceObject GroupHeader { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderActive { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderPressed { get; } = new AppearanceObject();
        public AppearanceObject Item { get; } = new AppearanceObject();
        public AppearanceObject ItemActive { get; } = new AppearanceObject();
        public AppearanceObject ItemHotTracked { get; } = new AppearanceObject();
        public AppearanceObject ItemPressed { get; } = new AppearanceObject();
        public AppearanceObject NavigationPaneHeader { get; } = new AppearanceObject();
        public AppearanceObject Hint { get; } = new AppearanceObject();
        public AppearanceObject Button { get; } = new AppearanceObject();
    }

    public class NavElement : Component
    {
        string caption; bool visible = true;
        public string Name { get; set; }
        public string Caption { get => caption; set { caption = value; Changed?.Invoke(this, EventArgs.Empty); } }
        /// <summary>
        /// Hint and SuperTip are not shown, unlike DevExpress, which shows them when the pointer
        /// rests on the link or group.
        /// </summary>
        public string Hint { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public Image SmallImage { get; set; }
        public bool Visible { get => visible; set { visible = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        internal event EventHandler Changed;
    }

    public class NavBarItem : NavElement
    {
        bool enabled = true;
        public NavBarItem() { }
        public NavBarItem(string caption) { Caption = caption; }
        public bool Enabled { get => enabled; set { enabled = value; NavBar?.BuildLinks(); } }
        internal NavBarControl NavBar { get; set; }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; }
        public NavBarGroup Group { get; internal set; }
        public string Caption => Item.Caption;
        public bool Visible => Item.Visible;
        public bool Enabled => Item.Enabled;
    }

    public class NavLinkCollection : CollectionBase
    {
        readonly NavBarGroup group;
        internal NavLinkCollection(NavBarGroup group) { this.group = group; }
        public NavBarItemLink this[int index] => (NavBarItemLink)List[index];
        public NavBarItemLink Add(NavBarItem item) { var l = new NavBarItemLink(item) { Group = group }; List.Add(l); group.NavBar?.BuildLinks(); return l; }
        public void AddRange(NavBarItemLink[] links) { foreach (var l in links) { l.Group = group; List.Add(l); } group.NavBar?.BuildLinks(); }
        public int IndexOf(NavBarItemLink link) => List.IndexOf(link);
    }

    public class NavBarGroup : NavElement
    {
        bool expanded;
        public NavBarGroup() { ItemLinks = new NavLinkCollection(this); }
        public NavBarGroup(string caption) : this() { Caption = caption; }
        public NavLinkCollection ItemLinks { get; }
        /// <summary>
        /// Expanded only triggers a rebuild: every visible group lists all its visible links,
        /// whereas the DevExpress explorer bar shows the links of expanded groups only.
        /// </summary>
        public bool Expanded { get => expanded; set { expanded = value; NavBar?.BuildLinks(); } }
        /// <summary>
        /// GroupStyle is only stored; links always show as small-icon text rows, whatever style is
        /// set.
        /// </summary>
        public NavBarGroupStyle GroupStyle { get; set; }
        public Image GroupBackgroundImage { get; set; }
        public Image BackgroundImage { get; set; }
        public int SelectedLinkIndex { get => NavBar?.SelectedLink?.Group == this ? ItemLinks.IndexOf(NavBar.SelectedLink) : -1; set { if (NavBar != null && value >= 0 && value < ItemLinks.Count) NavBar.SelectedLink = ItemLinks[value]; } }
        public NavBarItemLink SelectedLink => SelectedLinkIndex >= 0 ? ItemLinks[SelectedLinkIndex] : null;
        internal NavBarControl NavBar { get; set; }
    }

    public class NavGroupCollection : CollectionBase
    {
        readonly NavBarControl owner;
        internal NavGroupCollection(NavBarControl owner) { this.owner = owner; }
        public NavBarGroup this[int index] => (NavBarGroup)List[index];
        public NavBarGroup Add() { var g = new NavBarGroup(); Add(g); return g; }
        public NavBarGroup Add(NavBarGroup g) { g.NavBar = owner; List.Add(g); owner.BuildLinks(); return g; }
        public void AddRange(NavBarGroup[] groups) { foreach (var g in groups) { g.NavBar = owner; List.Add(g); } owner.BuildLinks(); }
    }

    public class NavItemCollection : CollectionBase
    {
        readonly NavBarControl owner;
        internal NavItemCollection(NavBarControl owner) { this.owner = owner; }
        public NavBarItem this[int index] => (NavBarItem)List[index];
        public NavBarItem Add() { var i = new NavBarItem(); Add(i); return i; }
        public NavBarItem Add(NavBarItem i) { i.NavBar = owner; List.Add(i); return i; }
        public void AddRange(NavBarItem[] items) { foreach (var i in items) Add(i); }
    }

    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
    }

    /// <summary>The navigation bar: each group's caption and its links, one under the other.</summary>
    public class NavBarControl : Control, ISupportInitialize
    {
        readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        NavBarItemLink selected;
        int init;
        public NavBarControl()
        {
            Groups = new NavGroupCollection(this);
            Items = new NavItemCollection(this);
            Controls.Add(panel);
            Appearance.Background.Changed += (s, e) => Appearance.Background.ApplyTo(panel);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
        public NavGroupCollection Groups { get; }
        public NavItemCollection Items { get; }
        public NavBarAppearances Appearance { get; } = new NavBarAppearances();
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        /// <summary>
        /// ActiveGroup is only stored; the DevExpress navigation pane view shows just the active
        /// group's links.
        /// </summary>
        public NavBarGroup ActiveGroup { get; set; }
        public bool AllowSelectedLink { get; set; }
        public NavBarDragDrop DragDropFlags { get; set; }
        /// <summary>
        /// LinkInterval is ignored; links get a fixed height of 20 pixels and group captions 22.
        /// </summary>
        public int LinkInterval { get; set; }
        public Image GroupBackgroundImage { get; set; }
        public string ContentButtonHint { get; set; }
        public object View { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public event DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventHandler SelectedLinkChanged;

        public NavBarItemLink SelectedLink
        {
            get => selected;
            set
            {
                if (selected == value) return;
                selected = value;
                PaintSelection();
                if (init == 0) SelectedLinkChanged?.Invoke(this, new DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventArgs(value?.Group, value));
            }
        }
        public int SelectedLinkIndex => selected?.Group?.ItemLinks.IndexOf(selected) ?? -1;

        public void BeginInit() => init++;
        public void EndInit() { init--; BuildLinks(); }
        public void BeginUpdate() => init++;
        public void EndUpdate() { init--; BuildLinks(); }

        internal void BuildLinks()
        {
            if (init > 0) return;
            panel.SuspendLayout();
            panel.Controls.Clear();
            foreach (NavBarGroup g in Groups)
            {
                if (!g.Visible) continue;
                var head = new Label { Text = g.Caption, AutoSize = false, Height = 22, Font = new Font(Font, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };
                Appearance.GroupHeader.ApplyTo(head);
                panel.Controls.Add(head);
                foreach (NavBarItemLink l in g.ItemLinks)
                {
                    if (!l.Item.Visible) continue;
                    var link = l;
                    // The indent is a Margin: Mono's LinkLabel clips its text by a left Padding twice, which cut off the caption's start.
                    var lab = new LinkLabel { Text = l.Caption, AutoSize = false, Height = 20, Enabled = l.Item.Enabled, Image = l.Item.SmallImage, ImageAlign = ContentAlignment.MiddleLeft, Margin = new Padding(l.Item.SmallImage != null ? 21 : 7, 0, 3, 0), Tag = l, LinkBehavior = LinkBehavior.HoverUnderline };
                    Appearance.Item.ApplyTo(lab);
                    lab.LinkClicked += (s, e) => { if (AllowSelectedLink) SelectedLink = link; };
                    panel.Controls.Add(lab);
                }
            }
            FitWidths();
            panel.ResumeLayout();
            PaintSelection();
        }

        /// <summary>
        /// The selected link is marked by a bold font, not by Appearance.ItemActive; of the
        /// appearances, only Background, GroupHeader and Item are applied, unlike DevExpress.
        /// </summary>
        void PaintSelection()
        {
            foreach (Control c in panel.Controls)
                if (c is LinkLabel l) l.Font = new Font(Font, l.Tag == selected ? FontStyle.Bold : FontStyle.Regular);
        }
        protected override void OnResize(EventArgs e) { base.OnResize(e); FitWidths(); }
        void FitWidths() { foreach (Control c in panel.Controls) c.Width = Math.Max(50, Width - 2 - c.Margin.Horizontal); }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class NavBarSelectedLinkChangedEventArgs : EventArgs
    {
        public NavBarSelectedLinkChangedEventArgs(NavBarGroup group, NavBarItemLink link) { Group = group; Link = link; }
        public NavBarGroup Group { get; }
        public NavBarItemLink Link { get; }
    }
    public delegate void NavBarSelectedLinkChangedEventHandler(object sender, NavBarSelectedLinkChangedEventArgs e);
}

namespace DevExpress.XtraTab
{
    public enum TabOrientation { Default, Horizontal, Vertical }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
        public bool Cancel { get; set; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public class XtraTabPage : TabPage
    {
        public XtraTabPage() { }
        public XtraTabPage(string text) : base(text) { }
        public PageAppearance Appearance { get; } = new PageAppearance();
        public bool PageEnabled { get => Enabled; set => Enabled = value; }
        /// <summary>
        /// Image is only stored; DevExpress draws it in the page's tab header.
        /// </summary>
        public Image Image { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        readonly TabControl.TabPageCollection inner;
        internal XtraTabPageCollection(TabControl.TabPageCollection inner) { this.inner = inner; }
        public int Count => inner.Count;
        public XtraTabPage this[int index] => (XtraTabPage)inner[index];
        public void Add(XtraTabPage page) => inner.Add(page);
        public void AddRange(XtraTabPage[] pages) => inner.AddRange(pages);
        public IEnumerator<XtraTabPage> GetEnumerator() => inner.Cast<XtraTabPage>().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A tab control; page changes can be cancelled in SelectedPageChanging.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage current;
        DefaultBoolean showTabHeader = DefaultBoolean.Default;
        public XtraTabControl()
        {
            Selecting += (s, e) =>
            {
                var page = e.TabPage as XtraTabPage;
                if (page == current) return;
                // A page that is not enabled cannot be selected (TabPage.Enabled alone does not stop it).
                if (page != null && !page.PageEnabled) { e.Cancel = true; return; }
                var args = new TabPageChangingEventArgs(current, page);
                SelectedPageChanging?.Invoke(this, args);
                e.Cancel = args.Cancel;
            };
            Selected += (s, e) => RaiseChanged();
        }
        void RaiseChanged()
        {
            var page = base.SelectedTab as XtraTabPage;
            if (page == current) return;
            var prev = current; current = page;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, page));
        }
        public event TabPageChangingEventHandler SelectedPageChanging;
        public event TabPageChangedEventHandler SelectedPageChanged;
        XtraTabPageCollection pages;
        /// <summary>The pages as XtraTabPages (the code looks them up with LINQ).</summary>
        public new XtraTabPageCollection TabPages => pages ?? (pages = new XtraTabPageCollection(base.TabPages));
        public XtraTabPage SelectedTabPage
        {
            get => base.SelectedTab as XtraTabPage;
            set
            {
                if (value == SelectedTabPage) return;
                var args = new TabPageChangingEventArgs(current, value);
                SelectedPageChanging?.Invoke(this, args);
                if (args.Cancel) return;
                base.SelectedTab = value;
                RaiseChanged();
            }
        }
        public int SelectedTabPageIndex { get => SelectedIndex; set => SelectedTabPage = value >= 0 && value < TabPages.Count ? (XtraTabPage)TabPages[value] : null; }
        /// <summary>
        /// AppearancePage and each page's Appearance are not applied, unlike DevExpress, which
        /// paints the headers and page clients with them.
        /// </summary>
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        /// <summary>
        /// HeaderOrientation is only stored; DevExpress turns the header texts vertical when it is
        /// Vertical.
        /// </summary>
        public TabOrientation HeaderOrientation { get; set; }
        public DefaultBoolean ShowTabHeader
        {
            get => showTabHeader;
            set
            {
                showTabHeader = value;
                // Hides the headers of a Windows Forms tab control: flat buttons of one pixel.
                if (value == DefaultBoolean.False) { base.Appearance = TabAppearance.FlatButtons; ItemSize = new Size(0, 1); SizeMode = TabSizeMode.Fixed; }
                else { base.Appearance = TabAppearance.Normal; SizeMode = TabSizeMode.Normal; }
            }
        }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public void BeginInit() { }
        public void EndInit() { current = SelectedTabPage; }
    }
}
