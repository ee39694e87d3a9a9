/*
 * Handles the feedback button by asking the shell to open the default mail client with a prefilled
 * subject; the click is marked handled only when that launch succeeds.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace Admx1001GUI.UserControls
{
    public partial class Feedback : UserControl
    {
        public Feedback()
        {
            InitializeComponent();
        }

        private void btnFeedback_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("mailto:support@vendor.example?subject=" + "ADMX1001 user feedback"));
                e.Handled = true;
            }
            catch (Exception)
            {
            }
        }
    }
}
