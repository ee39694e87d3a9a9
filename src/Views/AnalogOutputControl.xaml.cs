using System.Windows.Controls;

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
    }
}
