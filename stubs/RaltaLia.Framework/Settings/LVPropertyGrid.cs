// Stand-in for the maker's framework (RaltaLia.Windows.Forms): LVPropertyGrid, the PropertyGrid of the
// settings panel: movable splitter, selection kept across Refresh, one MouseWheel per wheel notch.
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RaltaLia.Windows.Forms
{
    public class LVPropertyGrid : PropertyGrid
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A wheel notch over the inner view or value editor comes up here (the runtime passes
        /// it to the parents): it is raised once as this grid's MouseWheel and goes no further up.</summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_MOUSEWHEEL = 0x020A;
            if (m.Msg != WM_MOUSEWHEEL)
            {
                base.WndProc(ref m);
                return;
            }
            long l = m.LParam.ToInt64();
            Point p = PointToClient(new Point((short)l, (short)(l >> 16)));
            OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, (short)(m.WParam.ToInt64() >> 16)));
        }

        /// <summary>Puts the splitter between names and values x pixels from the left.</summary>
        public void SetSpitterTo(int x)
        {
            Control view = (typeof(PropertyGrid).GetField("gridView", Private) ?? typeof(PropertyGrid).GetField("property_grid_view", Private))
                ?.GetValue(this) as Control;
            if (view == null)
                return;
            MethodInfo move = view.GetType().GetMethod("MoveSplitterTo", Private);       // .NET Framework
            if (move != null)
                move.Invoke(view, new object[] { x });
            else if (view.Width > 0)
                view.GetType().GetProperty("SplitterPercent", Private)?.SetValue(view, (double)x / view.Width);  // Mono
        }

        string selectedName;
        bool refreshing;

        /// <summary>Re-reads the properties. Mono's grid then selects its first item: the property the
        /// user selected last is selected again, also after refreshes that had it hidden.</summary>
        public override void Refresh()
        {
            refreshing = true;
            try
            {
                base.Refresh();
                GridItem root = SelectedGridItem;
                while (root?.Parent != null)
                    root = root.Parent;
                GridItem item = selectedName == null ? null : Find(root, selectedName);
                if (item != null && item != SelectedGridItem)
                    SelectedGridItem = item;
            }
            finally
            {
                refreshing = false;
            }
        }

        protected override void OnSelectedGridItemChanged(SelectedGridItemChangedEventArgs e)
        {
            if (!refreshing)
                selectedName = e.NewSelection?.PropertyDescriptor?.Name;
            base.OnSelectedGridItemChanged(e);
        }

        static GridItem Find(GridItem parent, string name)
        {
            if (parent == null)
                return null;
            foreach (GridItem item in parent.GridItems)
            {
                GridItem found = item.PropertyDescriptor?.Name == name ? item : Find(item, name);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
