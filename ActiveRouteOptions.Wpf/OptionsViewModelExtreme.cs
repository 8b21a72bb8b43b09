using System.ComponentModel;
using System.Linq;
using ActiveRoute;
using DXP;

namespace ActiveRouteOptions.Wpf
{
    /// <summary>
    /// The panel's view model: rows for the board's signal layers, matched-length rules and
    /// pin-swap components, and the route request made from the ticked rows.
    /// </summary>
    public class OptionsViewModelExtreme : ServerDocumentPanelView, INotifyPropertyChanged
    {
        private readonly IDialogService dialogService;
        private bool tvcRouteLayersSelectAll;
        private bool tvcPinSwapSelectAll;

        public OptionsViewModelExtreme(ServerPanelForm form, string panelId, IServerDocument pcbServerDoc,
            IDialogService dialogService)
            : base(form, panelId, pcbServerDoc)
        {
            this.dialogService = dialogService;
            RouteLayers = new BindingList<RouteLayerModel>(
                pcbServerDoc.SignalLayers.Select(name => new RouteLayerModel(name)).ToList());
            MatchLengthRules = new BindingList<MatchLengthRuleModel>(
                pcbServerDoc.MatchedLengthRules.Select(name => new MatchLengthRuleModel(name)).ToList());
            PinSwaps = new BindingList<PinSwapModel>(
                pcbServerDoc.PinSwapComponents.Select(name => new PinSwapModel(name)).ToList());
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>One row per signal layer of the board.</summary>
        public BindingList<RouteLayerModel> RouteLayers { get; }

        /// <summary>One row per matched-length rule of the board.</summary>
        public BindingList<MatchLengthRuleModel> MatchLengthRules { get; }

        /// <summary>One row per component that allows pin swapping.</summary>
        public BindingList<PinSwapModel> PinSwaps { get; }

        /// <summary>The select-all state of the layers grid.</summary>
        public bool TvcRouteLayersSelectAll
        {
            get { return tvcRouteLayersSelectAll; }
            set
            {
                tvcRouteLayersSelectAll = value;
                OnPropertyChanged(nameof(TvcRouteLayersSelectAll));
            }
        }

        /// <summary>The select-all state of the pin swap grid.</summary>
        public bool TvcPinSwapSelectAll
        {
            get { return tvcPinSwapSelectAll; }
            set
            {
                tvcPinSwapSelectAll = value;
                OnPropertyChanged(nameof(TvcPinSwapSelectAll));
            }
        }

        /// <summary>
        /// Hands the ticked layers and pin-swap components to the router. With no layer ticked it
        /// tells the user so and routes nothing.
        /// </summary>
        public void RouteSelected()
        {
            var layers = RouteLayers.Where(layer => layer.IsRoute).Select(layer => layer.Name).ToList();
            if (layers.Count == 0)
            {
                dialogService.ShowInfo("Tick at least one layer to route.", "Route");
                return;
            }

            Document.Route(layers, PinSwaps.Where(pinSwap => pinSwap.IsSelected).Select(pinSwap => pinSwap.Name).ToList());
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
