/*
 * Exported through MEF as the IDialogService and shows information messages by handing the message
 * and caption to the Altium WPF message box.
 */
using System.ComponentModel.Composition;
using System.Windows;
using ActiveRoute;

namespace ActiveRouteOptions.Wpf.Services
{
    [Export(typeof(IDialogService))]
    public class DialogService : IDialogService
    {
        public void ShowInfo(string message, string caption)
        {
            Altium.Controls.Wpf.MessageBox.ShowInfo(message, caption);
        }
    }
}
