using System.ComponentModel;

namespace ActiveRouteOptions
{
    /// <summary>
    /// A row of the layers grid. The tick is the first property, so it is the grid's first column,
    /// whose header toggles every row.
    /// </summary>
    public class RouteLayerModel : INotifyPropertyChanged
    {
        private bool isRoute;

        public RouteLayerModel(string name)
        {
            Name = name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Whether the layer is routed. A change shows at once.</summary>
        public bool IsRoute
        {
            get { return isRoute; }
            set
            {
                isRoute = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsRoute)));
            }
        }

        /// <summary>The layer's name.</summary>
        public string Name { get; }
    }
}
