/*
 * View code-behind holding spectrum options (magnitude unit and window lists, an averaging count
 * and a log-frequency flag) as plain auto-properties without change notification.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Admx1001GUI.Views
{
    /// <summary>
    /// Interaction logic for SpectrumSettings.xaml
    /// </summary>
    public partial class SpectrumSettings : UserControl
    {
        public List<string> MagnitudeUnits { get; set; }
        public List<string> Window { get; set; }
        /// <summary>
        /// Defaults to 0 until something assigns it.
        /// </summary>
        public int SamplesToAverage { get; set; }
        public bool IsLogFrequencyScale { get; set; }
        public SpectrumSettings()
        {
            InitializeComponent();
        }
    }
}
