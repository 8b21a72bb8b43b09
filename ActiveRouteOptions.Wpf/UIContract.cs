/*
 * Exported through MEF as IUIContract, this builds the options panel: a new form, a view model
 * given the form, panel id, document and imported dialog service, and an ExtremeUI hosted in the
 * form.
 */
using System.Windows;
using System.ComponentModel.Composition;
using ActiveRoute;

namespace ActiveRouteOptions.Wpf
{
    [Export(typeof(IUIContract))]
    internal class UIContract : IUIContract
    {
        /// <summary>
        /// Filled by MEF composition, then passed unchanged to each view model.
        /// </summary>
        [Import]
        IDialogService dialogService;

        public void CreateUI(DXP.IServerDocument pcbServerDoc,
                             string panelId,
                             out DXP.ServerDocumentPanelView viewModel,
                             out DXP.ServerPanelForm form)
        {
            form = new OptionsFormExtreme();

            // Created before ExtremeUI because that control's constructor subscribes to this view
            // model's events.
            viewModel = new OptionsViewModelExtreme(form, panelId, pcbServerDoc, dialogService);

            ((OptionsFormExtreme)form).SetHostContent(new ExtremeUI((OptionsViewModelExtreme)viewModel));
        }
    }
}
