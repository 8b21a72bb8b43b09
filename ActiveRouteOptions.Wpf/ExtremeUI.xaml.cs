/*
 * Shows the route layers, match-length rules and pin swaps of an OptionsViewModelExtreme in
 * DevExpress grids, and passes user actions back to it. The constructor subscribes to the view
 * model's PropertyChanged. For certain property names, the matching grid's ItemsSource is
 * detached, reattached and refreshed so that the grid reads the collection again. DataContext is
 * assigned in the Loaded handler, not in the constructor. Clicking the header of the first visible
 * column in the layers or pin-swap grid flips a select-all flag and copies it to every row.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Altium.Controls.Wpf;
using ActiveRouteOptions;
using DevExpress.Xpf.Grid;

namespace ActiveRouteOptions.Wpf
{
    partial class ExtremeUI : UserControl
    {
        /// <summary>
        /// Supplied by the constructor and later used as the DataContext.
        /// </summary>
        private readonly OptionsViewModelExtreme viewModel;


        public ExtremeUI(OptionsViewModelExtreme viewModel)
        {
            InitializeComponent();
            this.viewModel = viewModel;

            // Changes raised while a grid has no ItemsSource are ignored by the null checks in the
            // handler.
            this.viewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        // This will make the view update to reflect the model
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RouteLayersSynced" || e.PropertyName == "IsShowSignalLayersOnly")
            {
                if (DataGridControl_Layers.ItemsSource != null)
                {
                    // Clearing the ItemsSource first makes the reassignment a real change, even
                    // when viewModel.RouteLayers returns the same instance.
                    DataGridControl_Layers.ItemsSource = null;
                    DataGridControl_Layers.ItemsSource = viewModel.RouteLayers;

                    DataGridControl_Layers.RefreshData();
                }
            }
            else if (e.PropertyName == "MatchLengthRules" || e.PropertyName == "TvcMatchLengthRulesSelectAll" )
            {
                // Same detach, reattach and refresh step as for layers, applied to the
                // match-length rules grid.
                if (DataGridControl_MatchLengthRules.ItemsSource != null)
                {
                    DataGridControl_MatchLengthRules.ItemsSource = null;
                    DataGridControl_MatchLengthRules.ItemsSource = viewModel.MatchLengthRules;

                    DataGridControl_MatchLengthRules.RefreshData();
                }
            }
            else if (e.PropertyName == "IsCompiled" || e.PropertyName == "PinSwaps" || e.PropertyName == "TvcPinSwapSelectAll" )
            {
                // Compiling can change the pin swaps, so IsCompiled also rebuilds this grid.
                if (DataGridControl_PinSwap.ItemsSource != null)
                {
                    DataGridControl_PinSwap.ItemsSource = null;
                    DataGridControl_PinSwap.ItemsSource = viewModel.PinSwaps;

                    DataGridControl_PinSwap.RefreshData();
                }
            }
        }

        private void BtnRoute_Click(object sender, RoutedEventArgs e)
        {
            viewModel.RouteSelected();
        }

        private void TheControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Bindings in the markup resolve against the view model only from this point on.
            this.DataContext = viewModel;
        }

        private void DataGridControl_Layers_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Finds the part of the layers grid under the released mouse button.
            var hitInfo = tvRouteLayers.CalcHitInfo(e.OriginalSource as DependencyObject);

            // Only a release over the header of the column currently shown first counts as a
            // select-all toggle.
            if (hitInfo != null && hitInfo.InColumnHeader && hitInfo.Column.VisibleIndex == 0)
            {
                // The flag is flipped first and then copied to each row; for example, false
                // becomes true and every layer is set to route.
                viewModel.TvcRouteLayersSelectAll = !viewModel.TvcRouteLayersSelectAll;

                // If ItemsSource is not a BindingList<RouteLayerModel>, the cast gives null and
                // only the flag changes.
                var currentLayers = DataGridControl_Layers.ItemsSource as BindingList<RouteLayerModel>;

                if (currentLayers != null)
                {
                    foreach (var layer in currentLayers)
                    {
                        layer.IsRoute = viewModel.TvcRouteLayersSelectAll;
                    }
                }
            }
        }

        private void DataGridControl_PinSwap_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var hitInfo = tvPinSwap.CalcHitInfo(e.OriginalSource as DependencyObject);

            if (hitInfo != null && hitInfo.InColumnHeader && hitInfo.Column.VisibleIndex == 0)
            {
                // Same toggle as for layers: the flipped flag is written to each pin swap's
                // IsSelected.
                viewModel.TvcPinSwapSelectAll = !viewModel.TvcPinSwapSelectAll;

                var currentPinSwaps = DataGridControl_PinSwap.ItemsSource as BindingList<PinSwapModel>;

                if (currentPinSwaps != null)
                {
                    foreach (var pinSwap in currentPinSwaps)
                    {
                        pinSwap.IsSelected = viewModel.TvcPinSwapSelectAll;
                    }
                }
            }
        }
    }
}
