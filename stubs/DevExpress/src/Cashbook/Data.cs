// Stand-in for DevExpress WinForms (DevExpress.Data, Data.Filtering, Utils.Drawing, Utils.Win):
// what the cashbook import (005) calls beside the grid and the editors: the selection event, the
// summary kinds, the criteria a look-up's filter is built of, and drawing through an appearance.
using System;
using System.Drawing;
using System.Linq;

namespace DevExpress.Data
{
    public class SelectionChangedEventArgs : EventArgs { }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public enum SummaryItemType { Sum, Min, Max, Count, Custom, None }
}

namespace DevExpress.Data.Filtering
{
    public enum GroupOperatorType { And, Or }
    public enum FunctionOperatorType { StartsWith, EndsWith, Contains }

    /// <summary>A column of the rows, as the criteria language writes it: [Name].</summary>
    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName) : base("[" + propertyName + "]") { }
    }

    /// <summary>A text function of a column and a value, for example StartsWith([Code], 'AB').</summary>
    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator(FunctionOperatorType operatorType, CriteriaOperator operand, object value)
            : base(operatorType + "(" + operand + ", '" + Convert.ToString(value).Replace("'", "''") + "')") { }
    }

    public class GroupOperator : CriteriaOperator
    {
        private GroupOperator(string text) : base(text) { }

        /// <summary>The operands joined by And or Or; null operands are left out.</summary>
        public static CriteriaOperator Combine(GroupOperatorType operatorType, params CriteriaOperator[] operands)
        {
            var parts = operands.Where(o => o != null).Select(o => "(" + o + ")").ToArray();
            return parts.Length == 0 ? null : new GroupOperator(string.Join(" " + operatorType + " ", parts));
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>The graphics a custom draw event paints on.</summary>
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
    }
}

namespace DevExpress.Utils.Win
{
    /// <summary>An editor with a popup window: PopupWindow is null while no popup of its own shows.</summary>
    public interface IPopupControl
    {
        System.Windows.Forms.Control PopupWindow { get; }
    }
}

namespace DevExpress.Utils
{
    using DevExpress.Utils.Drawing;

    public partial class AppearanceObject
    {
        public void FillRectangle(GraphicsCache cache, Rectangle bounds)
        {
            using (var brush = new SolidBrush(BackColor.IsEmpty ? SystemColors.Control : BackColor)) cache.Graphics.FillRectangle(brush, bounds);
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            using (var brush = new SolidBrush(ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor))
                cache.Graphics.DrawString(text, Font ?? System.Windows.Forms.Control.DefaultFont, brush, bounds);
        }
    }
}
