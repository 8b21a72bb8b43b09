// Stand-in for the grid library's table view that the panel's XAML names with the dxg: prefix.
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// A grid's table view.
    /// </summary>
    public class TableView
    {
        /// <summary>
        /// Tells whether the element lies in a column header, and in which column.
        /// </summary>
        public TableViewHitInfo CalcHitInfo(DependencyObject element)
        {
            while (element != null && !(element is DataGridColumnHeader))
            {
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }

            return new TableViewHitInfo(element as DataGridColumnHeader);
        }
    }

    /// <summary>
    /// Where a point of a table view lies.
    /// </summary>
    public class TableViewHitInfo
    {
        public TableViewHitInfo(DataGridColumnHeader header)
        {
            InColumnHeader = header != null;
            Column = InColumnHeader ? new GridColumn(header.DisplayIndex) : null;
        }

        /// <summary>Whether the point lies in a column header.</summary>
        public bool InColumnHeader { get; }

        /// <summary>The column whose header holds the point, or null.</summary>
        public GridColumn Column { get; }
    }

    /// <summary>
    /// A grid column.
    /// </summary>
    public class GridColumn
    {
        public GridColumn(int visibleIndex)
        {
            VisibleIndex = visibleIndex;
        }

        /// <summary>The column's place among the visible columns.</summary>
        public int VisibleIndex { get; }
    }
}
