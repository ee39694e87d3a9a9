/*
 * Code-behind for a triangle settings view; the constructor only loads the markup, and nothing
 * else is defined here.
 */
using System.Windows.Controls;

namespace Admx1001GUI.UserControls
{
    /// <summary>
    /// Interaction logic for TriangleSettingsControl.xaml
    /// </summary>
    public partial class TriangleSettingsControl : UserControl
    {
        public TriangleSettingsControl()
        {
            InitializeComponent();
        }
    }
}
