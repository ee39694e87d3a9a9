using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Admx1001;

namespace Admx1001GUI.Views
{
    /// <summary>
    /// Interaction logic for AnalogOutputControl.xaml
    /// </summary>
    public partial class AnalogOutputControl : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; any settings logic lives in bindings.
        /// </summary>
        public AnalogOutputControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The board's magnitude units in enum order, handed to every tone control's unit list.
        /// </summary>
        public ObservableCollection<MagnitudeUnit> MagnitudeUnits { get; } = new ObservableCollection<MagnitudeUnit>(Enum.GetValues(typeof(MagnitudeUnit)).Cast<MagnitudeUnit>());
    }
}
