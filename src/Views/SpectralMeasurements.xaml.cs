/*
 * View code-behind exposing fundamental frequency, SNR, THD and THD+N as plain float
 * auto-properties; they raise no change notification, so bindings do not see later updates.
 */
using System.Windows;
using System.Windows.Controls;

namespace Admx1001GUI.Views
{
    /// <summary>
    /// Interaction logic for SpectralMeasurements.xaml
    /// </summary>
    public partial class SpectralMeasurements : UserControl
    {
        public float FundamentalFrequency { get; set; }
        public float Snr { get; set; }
        public float THD { get; set; }
        public float THDPlusN { get; set; }

        public SpectralMeasurements()
        {
            InitializeComponent();
        }
    }
}
