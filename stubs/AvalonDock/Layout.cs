// Plain stand-in for the AvalonDock docking library: the layout laid out with WPF's own
// elements. A panel splits its room evenly between its children, a pane shows its anchorables as
// tabs, and a hidden anchorable leaves its pane; a pane with none left collapses.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace AvalonDock.Layout
{
    public class LayoutRoot : Decorator
    {
    }

    public class LayoutPanel : UniformGrid
    {
        private Orientation orientation;

        public Orientation Orientation
        {
            get { return orientation; }
            set
            {
                orientation = value;
                Rows = value == Orientation.Horizontal ? 1 : 0;
                Columns = value == Orientation.Horizontal ? 0 : 1;
            }
        }
    }

    public class LayoutAnchorablePane : TabControl
    {
        /// <summary>
        /// Shows the pane while any of its anchorables is shown, and selects a shown one.
        /// </summary>
        internal void ShowVisibleAnchorables()
        {
            var shown = Items.OfType<LayoutAnchorable>().Where(a => a.Visibility == Visibility.Visible).ToList();
            Visibility = shown.Any() ? Visibility.Visible : Visibility.Collapsed;
            if (!shown.Contains(SelectedItem))
            {
                SelectedItem = shown.FirstOrDefault();
            }
        }
    }

    public class LayoutAnchorable : TabItem
    {
        public string Title
        {
            get { return (string)Header; }
            set { Header = value; }
        }

        public void Hide()
        {
            SetShown(Visibility.Collapsed);
        }

        public void Show()
        {
            SetShown(Visibility.Visible);
        }

        private void SetShown(Visibility visibility)
        {
            Visibility = visibility;
            (Parent as LayoutAnchorablePane)?.ShowVisibleAnchorables();
        }
    }
}
