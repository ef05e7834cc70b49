using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TorsaNor.Tools.ZenroNia
{
    /// <summary>
    /// PropertyGrid of the tool panels and the field viewer options: splitter placement by code,
    /// optional refresh after each edited value, and a colour for read-only items.
    /// </summary>
    public class EngPropGrid : PropertyGrid
    {
        /// <summary>
        /// Refresh the whole grid after a value was changed (dependent values are shown at once).
        /// </summary>
        public bool RefreshOnValueChanged { get; set; }

        /// <summary>
        /// Colour of read-only items (declared here, Mono's PropertyGrid has no such property).
        /// </summary>
        public new Color DisabledItemForeColor { get; set; } = SystemColors.GrayText;

        /// <summary>
        /// Moves the splitter between names and values to x pixels from the left edge.
        /// </summary>
        public void MoveSplitterTo(int x)
        {
            const BindingFlags bf = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            FieldInfo fi = typeof(PropertyGrid).GetField("gridView", bf) ?? typeof(PropertyGrid).GetField("property_grid_view", bf);
            Control view = fi?.GetValue(this) as Control;
            if (view == null || view.Width <= 0) return;

            Type t = view.GetType();
            MethodInfo mi = t.GetMethod("MoveSplitterTo", bf);
            if (mi != null) mi.Invoke(view, new object[] { x });                 // .NET Framework
            else t.GetProperty("SplitterPercent", bf)
                    ?.SetValue(view, Math.Max(0.0, Math.Min(1.0, (double)x / view.Width)), null);    // Mono
        }

        /// <summary>
        /// Sets the width of the value column.
        /// </summary>
        public void SetDataWidth(int width)
        {
            MoveSplitterTo(Width - width);
        }

        protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
        {
            base.OnPropertyValueChanged(e);
            if (RefreshOnValueChanged) Refresh();
        }
    }
}
