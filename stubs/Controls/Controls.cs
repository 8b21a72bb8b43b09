// Stand-in for the WPF control library that the panel's XAML names with the ac: prefix.
using System.Windows.Controls;

namespace Altium.Controls.Wpf
{
    /// <summary>
    /// The properties area at the top of a panel.
    /// </summary>
    public class PanelProperties : Control
    {
    }

    /// <summary>
    /// A data grid with a table view.
    /// </summary>
    public class Grid : DataGrid
    {
        /// <summary>The view that lays out the rows.</summary>
        public DevExpress.Xpf.Grid.TableView View { get; set; }

        /// <summary>Shows the rows of the source again.</summary>
        public void RefreshData()
        {
            Items.Refresh();
        }
    }

    /// <summary>
    /// Message boxes in the panels' style.
    /// </summary>
    public static class MessageBox
    {
        /// <summary>Shows an information message.</summary>
        public static void ShowInfo(string message, string caption)
        {
            System.Windows.MessageBox.Show(message, caption, System.Windows.MessageBoxButton.OK,
                System.Windows.MessageBoxImage.Information);
        }
    }
}

namespace Altium.Controls.Wpf.Resources
{
    /// <summary>
    /// Keys of the library's image resources.
    /// </summary>
    public static class ResourceKeys
    {
        public const string PcbActiveRouteDiffPairLineImageKey = "PcbActiveRouteDiffPairLineImage";
        public const string PcbActiveRouteDiffPairArcImageKey = "PcbActiveRouteDiffPairArcImage";
        public const string PcbActiveRouteSingleEndedLineImageKey = "PcbActiveRouteSingleEndedLineImage";
        public const string PcbActiveRouteSingleEndedArcImageKey = "PcbActiveRouteSingleEndedArcImage";
    }
}
