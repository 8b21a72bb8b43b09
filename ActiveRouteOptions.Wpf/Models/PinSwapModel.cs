using System.ComponentModel;

namespace ActiveRouteOptions
{
    /// <summary>
    /// A row of the pin swap grid. The tick is the first property, so it is the grid's first
    /// column, whose header toggles every row.
    /// </summary>
    public class PinSwapModel : INotifyPropertyChanged
    {
        private bool isSelected;

        public PinSwapModel(string name)
        {
            Name = name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Whether the component's pins may be swapped. A change shows at once.</summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
            }
        }

        /// <summary>The component's name.</summary>
        public string Name { get; }
    }
}
