// Stand-in for the maker's framework (RaltaLia.Windows.Forms): LVPropertyGrid, the PropertyGrid of the
// settings panel: movable splitter, selection kept across Refresh, mouse wheel of its inner controls
// reported as its own.
using System.Reflection;
using System.Windows.Forms;

namespace RaltaLia.Windows.Forms
{
    public class LVPropertyGrid : PropertyGrid
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public LVPropertyGrid()
        {
            // The wheel goes to the inner view or the value editor that has the focus, not to the grid.
            foreach (Control child in Controls)
                ForwardWheel(child);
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

        void ForwardWheel(Control control)
        {
            control.MouseWheel += (sender, e) => OnMouseWheel(e);
            control.ControlAdded += (sender, e) => ForwardWheel(e.Control);
            foreach (Control child in control.Controls)
                ForwardWheel(child);
        }
    }
}
