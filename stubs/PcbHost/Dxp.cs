// Stand-in for the PCB design program that loads the plug-in: its panel form, panel view and
// document, and a document class whose router only keeps and prints each request.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DXP
{
    /// <summary>
    /// The form that the host docks as a panel.
    /// </summary>
    public class ServerPanelForm : Form
    {
    }

    /// <summary>
    /// A panel's view over a document.
    /// </summary>
    public class ServerDocumentPanelView
    {
        public ServerDocumentPanelView(ServerPanelForm form, string panelId, IServerDocument document)
        {
            Form = form;
            PanelId = panelId;
            Document = document;
        }

        /// <summary>The panel's form.</summary>
        public ServerPanelForm Form { get; }

        /// <summary>The panel's id.</summary>
        public string PanelId { get; }

        /// <summary>The document the panel shows.</summary>
        public IServerDocument Document { get; }
    }

    /// <summary>
    /// A PCB document: what the board holds, by name, and the router's entry.
    /// </summary>
    public interface IServerDocument
    {
        /// <summary>The board's signal layers.</summary>
        IList<string> SignalLayers { get; }

        /// <summary>The board's matched-length rules.</summary>
        IList<string> MatchedLengthRules { get; }

        /// <summary>The board's components that allow pin swapping.</summary>
        IList<string> PinSwapComponents { get; }

        /// <summary>Hands a route request to the router.</summary>
        void Route(IList<string> layers, IList<string> pinSwapComponents);
    }

    /// <summary>
    /// Stand-in document that carries the board's lists. Its router routes nothing: it keeps and
    /// prints each request as it was handed.
    /// </summary>
    public class ServerDocument : IServerDocument
    {
        /// <summary>The board's signal layers.</summary>
        public IList<string> SignalLayers { get; } = new List<string>();

        /// <summary>The board's matched-length rules.</summary>
        public IList<string> MatchedLengthRules { get; } = new List<string>();

        /// <summary>The board's components that allow pin swapping.</summary>
        public IList<string> PinSwapComponents { get; } = new List<string>();

        /// <summary>Each request handed to the router, in order.</summary>
        public List<RouteRequest> Requests { get; } = new List<RouteRequest>();

        /// <summary>Keeps and prints the request.</summary>
        public void Route(IList<string> layers, IList<string> pinSwapComponents)
        {
            var request = new RouteRequest(layers, pinSwapComponents);
            Requests.Add(request);
            Console.WriteLine("Route layers: {0}; pin swap: {1}",
                string.Join(", ", layers), string.Join(", ", pinSwapComponents));
        }
    }

    /// <summary>
    /// A route request as it was handed to the router.
    /// </summary>
    public class RouteRequest
    {
        public RouteRequest(IList<string> layers, IList<string> pinSwapComponents)
        {
            Layers = layers;
            PinSwapComponents = pinSwapComponents;
        }

        /// <summary>The layers to route.</summary>
        public IList<string> Layers { get; }

        /// <summary>The components whose pins may be swapped.</summary>
        public IList<string> PinSwapComponents { get; }
    }
}

namespace ActiveRoute
{
    /// <summary>
    /// The plug-in's entry: builds the panel for a document.
    /// </summary>
    public interface IUIContract
    {
        /// <summary>Builds the panel's view model and form.</summary>
        void CreateUI(DXP.IServerDocument pcbServerDoc,
                      string panelId,
                      out DXP.ServerDocumentPanelView viewModel,
                      out DXP.ServerPanelForm form);
    }

    /// <summary>
    /// Tells the user something.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>Shows an information message.</summary>
        void ShowInfo(string message, string caption);
    }
}
