/*
 * Code-behind for a profile settings view; the constructor only loads the markup, and nothing else
 * is defined here.
 */
using System.Windows.Controls;

namespace Admx1001GUI.UserControls
{
    /// <summary>
    /// Interaction logic for ProfileSettingsControl.xaml
    /// </summary>
    public partial class ProfileSettingsControl : UserControl
    {
        public ProfileSettingsControl()
        {
            InitializeComponent();
        }
    }
}
