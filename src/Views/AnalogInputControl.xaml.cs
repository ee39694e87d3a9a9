/*
 * Code-behind for the analog input view; it loads its markup and holds acquisition options as
 * plain auto-properties.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace Admx1001GUI.Views
{
    /// <summary>
    /// Interaction logic for AnalogInputControl.xaml
    /// </summary>
    public partial class AnalogInputControl : UserControl
    {
        public AnalogInputControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These auto-properties raise no change notification, so bindings are not told when code
        /// changes them; the lists stay null until assigned.
        /// </summary>
        public List<string> InputRanges { get; set; }
        public List<string> FilterTypes { get; set; }
        public List<string> DataRates { get; set; }
        public int AcqusitionLength { get; set; }
        public int AcqusitionDelay { get; set; }
        public bool IsTriggeredAcquisition { get; set; }
        public bool IsContinuousAcquisition { get; set; }
    }
}
