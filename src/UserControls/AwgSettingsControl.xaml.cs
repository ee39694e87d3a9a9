using System.Windows.Controls;

namespace Admx1001GUI.UserControls
{
    /// <summary>
    /// Interaction logic for AwgSettingsControl.xaml
    /// </summary>
    public partial class AwgSettingsControl : UserControl
    {
        /// <summary>
        /// The constructor only loads the XAML; behaviour comes from bindings.
        /// </summary>
        public AwgSettingsControl()
        {
            InitializeComponent();
        }
    }
}
