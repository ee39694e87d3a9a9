using System.Windows.Controls;

namespace Admx1001GUI.UserControls
{
    /// <summary>
    /// Interaction logic for RampSettingsControl.xaml
    /// </summary>
    public partial class RampSettingsControl : UserControl
    {
        /// <summary>
        /// The constructor only loads the XAML; ramp settings come from bindings.
        /// </summary>
        public RampSettingsControl()
        {
            InitializeComponent();
        }
    }
}
