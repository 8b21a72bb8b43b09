/*
 * Composes the exports of the assembly that holds OptionsFormExtreme and takes its IUIContract. It
 * then fills a document with three signal layers, one matched-length rule and two pin-swap
 * components, builds the panel from it, and runs the panel's form as the application's window.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Windows.Forms;
using ActiveRoute;
using ActiveRouteOptions.Wpf;
using DXP;

namespace HostExample
{
    /// <summary>
    /// The host's part: composes the plug-in with MEF and opens its panel over a stand-in board.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF and WinForms windows both need a single-threaded apartment on the main thread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(OptionsFormExtreme).Assembly));
            var contract = container.GetExportedValue<IUIContract>();

            var document = new ServerDocument();
            foreach (var layer in new[] { "Top Layer", "Mid Layer 1", "Bottom Layer" })
            {
                document.SignalLayers.Add(layer);
            }
            document.MatchedLengthRules.Add("MatchedLengths");
            document.PinSwapComponents.Add("U1");
            document.PinSwapComponents.Add("U2");

            // The lists are filled before CreateUI because the view model copies each list into
            // its rows only once, when it is built.
            contract.CreateUI(document, "ActiveRouteOptions", out var viewModel, out var form);
            Application.Run(form);
        }
    }
}
