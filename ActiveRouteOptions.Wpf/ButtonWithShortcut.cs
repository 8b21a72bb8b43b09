using System.Windows.Controls;

namespace ActiveRouteOptions.Wpf
{
    /// <summary>
    /// The panel's command button.
    /// </summary>
    public class ButtonWithShortcut : Button
    {
    }
}
