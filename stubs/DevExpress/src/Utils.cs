// Stand-in for DevExpress WinForms (DevExpress.Utils, LookAndFeel, Skins, Data): appearance objects,
// formats and enums that the project's windows set. Appearance-only members keep their value; fonts
// and colours are applied where a Windows Forms control has the same notion.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public partial class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    /// <summary>How a value is shown: FormatString is a .NET format ("n2", "{0:d}"), Format a provider.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;
        public IFormatProvider Format { get; set; }

        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return string.Empty;
            if (FormatString == string.Empty || !(value is IFormattable f)) return value.ToString();
            return FormatString.Contains("{") ? string.Format(Format, FormatString, value) : f.ToString(FormatString, Format);
        }
    }

    public class ToolTipItem { public string Text { get; set; } }

    public class SuperToolTip
    {
        public System.Collections.Generic.List<ToolTipItem> Items { get; } = new System.Collections.Generic.List<ToolTipItem>();
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
    }
}

namespace DevExpress.Skins
{
    /// <summary>Skins are appearance only: registering an assembly keeps it, enabling form skins does nothing more.</summary>
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        public System.Collections.Generic.List<System.Reflection.Assembly> Assemblies { get; } = new System.Collections.Generic.List<System.Reflection.Assembly>();
        public void RegisterAssembly(System.Reflection.Assembly assembly) { Assemblies.Add(assembly); }
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>A filter in the grid's criteria language, kept as its text.</summary>
    public class CriteriaOperator
    {
        public CriteriaOperator(string text) { Text = text ?? string.Empty; }
        public string Text { get; }
        public override string ToString() { return Text; }
    }

    public static class CriteriaToWhereClauseHelper
    {
        /// <summary>The criteria as a DataView RowFilter: case-folding functions are dropped, since
        /// a DataView compares text without case.</summary>
        public static string GetDataSetWhere(CriteriaOperator criteria)
        {
            if (criteria == null) return string.Empty;
            string text = System.Text.RegularExpressions.Regex.Replace(criteria.Text, @"(?i)\b(Lower|Upper)\s*\(([^()]*)\)", "$2");
            // StartsWith, EndsWith and Contains of a column and a text are a LIKE of the column's text
            // (a number's too) and the text, its wildcard characters taken as they are.
            return System.Text.RegularExpressions.Regex.Replace(text, @"\b(StartsWith|EndsWith|Contains)\((\[[^\]]*\]), '((?:[^']|'')*)'\)", m =>
            {
                string value = System.Text.RegularExpressions.Regex.Replace(m.Groups[3].Value, @"[\[\]*%]", "[$0]");
                return "Convert(" + m.Groups[2].Value + ", 'System.String') LIKE '" + (m.Groups[1].Value == "StartsWith" ? "" : "*") + value + (m.Groups[1].Value == "EndsWith" ? "" : "*") + "'";
            });
        }
    }
}
