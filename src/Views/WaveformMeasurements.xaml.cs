/*
 * View code-behind exposing amplitude, maximum, minimum and average as plain float
 * auto-properties; they raise no change notification, so bindings do not see later updates.
 */
using System.Windows;
using System.Windows.Controls;

namespace Admx1001GUI.Views
{
    /// <summary>
    /// Interaction logic for WaveformMeasurements.xaml
    /// </summary>
    public partial class WaveformMeasurements : UserControl
    {
        public float Amplitude { get; set; }
        public float MaxValue { get; set; }
        public float MinValue { get; set; }
        public float AverageValue { get; set; }
        public WaveformMeasurements()
        {
            InitializeComponent();
        }
    }
}
