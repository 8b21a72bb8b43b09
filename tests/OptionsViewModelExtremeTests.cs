/*
 * Checks the view model against a document with two layers, one rule and two pin-swap components.
 * Ticked rows reach the router as names in list order. No ticked layer gives one message and no
 * request. Each select-all flag raises a change under its own name. A dialog service that only
 * records messages takes the place of message boxes, so the tests can count what the user would be
 * told.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ActiveRoute;
using ActiveRouteOptions.Wpf;
using DXP;
using Xunit;

namespace ActiveRouteOptions.Tests
{
    public class OptionsViewModelExtremeTests
    {
        private readonly ServerDocument document = new ServerDocument();
        private readonly RecordingDialogService dialogService = new RecordingDialogService();
        private readonly OptionsViewModelExtreme viewModel;

        public OptionsViewModelExtremeTests()
        {
            document.SignalLayers.Add("Top Layer");
            document.SignalLayers.Add("Bottom Layer");
            document.MatchedLengthRules.Add("MatchedLengths");
            document.PinSwapComponents.Add("U1");
            document.PinSwapComponents.Add("U2");
            // The form is null here; the base class only keeps it, and RouteSelected uses just the
            // document and the dialog service.
            viewModel = new OptionsViewModelExtreme(null, "panel", document, dialogService);
        }

        [Fact]
        public void TickedLayersAndPinSwapsReachTheRouter()
        {
            Assert.Equal("MatchedLengths", Assert.Single(viewModel.MatchLengthRules).Name);
            // Index 1 is Bottom Layer because rows keep the document's order; U2 stays unticked,
            // so only U1 should be sent.
            viewModel.RouteLayers[1].IsRoute = true;
            viewModel.PinSwaps[0].IsSelected = true;

            viewModel.RouteSelected();

            var request = Assert.Single(document.Requests);
            Assert.Equal(new[] { "Bottom Layer" }, request.Layers);
            Assert.Equal(new[] { "U1" }, request.PinSwapComponents);
            Assert.Empty(dialogService.Messages);
        }

        [Fact]
        public void NoTickedLayerGivesOneInfoAndNoRequest()
        {
            // A pin-swap tick alone is not enough: RouteSelected checks the layer list first and
            // returns before Route is called.
            viewModel.PinSwaps[0].IsSelected = true;

            viewModel.RouteSelected();

            Assert.Single(dialogService.Messages);
            Assert.Empty(document.Requests);
        }

        [Fact]
        public void SelectAllFlagsRaiseTheirOwnNames()
        {
            var names = new List<string>();
            viewModel.PropertyChanged += (sender, e) => names.Add(e.PropertyName);

            viewModel.TvcRouteLayersSelectAll = true;
            viewModel.TvcPinSwapSelectAll = true;

            Assert.Equal(new[] { "TvcRouteLayersSelectAll", "TvcPinSwapSelectAll" }, names);
        }

        private class RecordingDialogService : IDialogService
        {
            public List<string> Messages { get; } = new List<string>();

            public void ShowInfo(string message, string caption)
            {
                Messages.Add(message);
            }
        }
    }
}
