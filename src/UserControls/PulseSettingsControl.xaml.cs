using System.Windows.Controls;

namespace Admx1001GUI.UserControls
{
    /// <summary>
    /// Interaction logic for PulseSettingsControl.xaml
    /// </summary>
    public partial class PulseSettingsControl : UserControl
    {
        /// <summary>
        /// The constructor only loads the XAML; pulse settings are handled by bindings.
        /// </summary>
        public PulseSettingsControl()
        {
            InitializeComponent();
        }
    }
}
