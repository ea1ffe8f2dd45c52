// Stand-in for the DevExpress types of DevExpress.Utils, DevExpress.Utils.Drawing, DevExpress.Data,
// DevExpress.LookAndFeel, DevExpress.Skins and DevExpress.UserSkins, written from this code's calls:
// appearance settings that the controls apply to their Windows Forms parts, super tool tips shown by a
// Windows Forms ToolTip, and skins kept as names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }

        /// <summary>Formats a value the way the editors and columns show it.</summary>
        public string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable f)
                return FormatString.Contains("{0") ? string.Format(FormatString, value) : f.ToString(FormatString, null);
            return value.ToString();
        }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }

        internal ContentAlignment ToContentAlignment()
        {
            switch (HAlignment)
            {
                case HorzAlignment.Far: return ContentAlignment.MiddleRight;
                case HorzAlignment.Center: return ContentAlignment.MiddleCenter;
                default: return ContentAlignment.MiddleLeft;
            }
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    /// <summary>Font, colours and text options; a control applies them to itself when they change.</summary>
    public class AppearanceObject
    {
        Font font; Color backColor, foreColor;
        public event EventHandler Changed;
        public Font Font { get => font; set { font = value; Options.UseFont = true; OnChanged(); } }
        /// <summary>
        /// Setting BackColor or ForeColor leaves Options.UseBackColor and UseForeColor unchanged,
        /// and only Font sets its Use flag; DevExpress turns on the matching Use option for each of
        /// them.
        /// </summary>
        public Color BackColor { get => backColor; set { backColor = value; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; OnChanged(); } }
        public Color BorderColor { get; set; }
        public Color BackColor2 { get; set; }
        public Image Image { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        /// <summary>Puts the set font and colours on a Windows Forms control.</summary>
        internal void ApplyTo(Control c)
        {
            // The Use flags are not consulted: any set font or non-empty colour is put on the
            // control, whereas DevExpress takes an appearance value only while its Use option is
            // on.
            if (font != null) c.Font = font;
            // Text boxes refuse a transparent background (ArgumentException); they keep their own.
            if (!backColor.IsEmpty) try { c.BackColor = backColor; } catch (ArgumentException) { }
            if (!foreColor.IsEmpty) c.ForeColor = foreColor;
        }

        internal void ApplyTo(DataGridViewCellStyle s)
        {
            if (font != null) s.Font = font;
            if (!backColor.IsEmpty && backColor != Color.Transparent) s.BackColor = backColor;
            if (!foreColor.IsEmpty) s.ForeColor = foreColor;
            if (Options.UseTextOptions || TextOptions.HAlignment != HorzAlignment.Default)
                s.Alignment = TextOptions.HAlignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight
                    : TextOptions.HAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
        }
    }

    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    public class BaseToolTipItem { }
    public class ToolTipItem : BaseToolTipItem
    {
        public string Text { get; set; }
        public int LeftIndent { get; set; }
        public Image Image { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
    public class ToolTipTitleItem : ToolTipItem { }
    public class ToolTipSeparatorItem : BaseToolTipItem { }

    public class ToolTipItemCollection : List<BaseToolTipItem> { }

    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        public int MaxWidth { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }

        /// <summary>The items' texts, one a line, as the Windows Forms tool tip shows them.</summary>
        public override string ToString() =>
            string.Join(Environment.NewLine, Items.Select(i => i is ToolTipItem t ? t.Text : "").Where(t => t != null));
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs { }

    /// <summary>Shows super tool tips on controls through a Windows Forms ToolTip.</summary>
    public class ToolTipController : Component
    {
        readonly ToolTip toolTip = new ToolTip();
        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }
        public static ToolTipController DefaultController { get; } = new ToolTipController();
        /// <summary>
        /// AllowHtmlText is only stored here: markup in tip texts shows as written, while
        /// DevExpress formats it when this is on.
        /// </summary>
        public bool AllowHtmlText { get; set; }
        /// <summary>
        /// Only the items' texts reach the Windows Forms tool tip; separators, images, indents,
        /// bold titles and MaxWidth are not drawn as in a DevExpress super tool tip.
        /// </summary>
        public void SetSuperTip(Control control, SuperToolTip tip) => toolTip.SetToolTip(control, tip?.ToString());
        public void SetToolTip(Control control, string text) => toolTip.SetToolTip(control, text);
        public void SetAllowHtmlText(Control control, DefaultBoolean value) { }
        protected override void Dispose(bool disposing) { if (disposing) toolTip.Dispose(); base.Dispose(disposing); }
    }

    public class DefaultToolTipController : Component
    {
        public DefaultToolTipController() { }
        public DefaultToolTipController(IContainer container) { container?.Add(this); }
        public ToolTipController DefaultController => ToolTipController.DefaultController;
        public void SetSuperTip(Control control, SuperToolTip tip) => DefaultController.SetSuperTip(control, tip);
        public void SetToolTip(Control control, string text) => DefaultController.SetToolTip(control, text);
        public void SetAllowHtmlText(Control control, DefaultBoolean value) { }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class BaseCheckObjectInfoArgs { }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

// Namespaces the code imports without calling into them; each holds one empty base type of its kind.
namespace DevExpress.Data.Filtering { public abstract class CriteriaOperator { } }
namespace DevExpress.Data.Linq { public class LinqServerModeSource { } }

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    /// <summary>A skin is a look: the stand-in keeps its name and style.</summary>
    public class UserLookAndFeel
    {
        string skinName = "DevExpress Style";
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        /// <summary>
        /// Setting a skin only registers its name here; no control is redrawn, unlike DevExpress,
        /// where controls that follow this look and feel repaint in the new skin.
        /// </summary>
        public string SkinName { get => skinName; set { skinName = value; Skins.SkinManager.Default.RegisterSkin(value); } }
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public void SetSkinStyle(string skinName) => SkinName = skinName;
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { container?.Add(this); }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }
}

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string name) { SkinName = name; }
        public string SkinName { get; }
    }

    public class SkinContainerCollection : List<SkinContainer> { }

    /// <summary>Holds the names of the known skins.</summary>
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        public SkinContainerCollection Skins { get; } = new SkinContainerCollection { new SkinContainer("DevExpress Style") };
        /// <summary>
        /// Empty here; in DevExpress this lets skinned forms draw their title bars in the skin.
        /// </summary>
        public static void EnableFormSkins() { }
        public static void EnableMdiFormSkins() { }
        public void RegisterSkin(string name)
        {
            if (!string.IsNullOrEmpty(name) && !Skins.Any(s => s.SkinName == name)) Skins.Add(new SkinContainer(name));
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { foreach (var n in new[] { "Caramel", "Coffee", "Money Twins", "Lilian" }) Skins.SkinManager.Default.RegisterSkin(n); }
    }
    public static class OfficeSkins
    {
        public static void Register() { foreach (var n in new[] { "Office 2007 Blue", "Office 2007 Black", "Office 2010 Blue" }) Skins.SkinManager.Default.RegisterSkin(n); }
    }
}
