/*
 * Code-behind for a WPF control that holds the settings of a tone: a magnitude, a frequency, the
 * list of magnitude units to choose from and the chosen unit. These live in dependency properties
 * so the XAML markup and a view model can bind to them, and the CLR wrappers only call GetValue
 * and SetValue. Magnitude and frequency stay as strings here, leaving conversion to numbers to the
 * code that reads them.
 */
using Admx1001;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Admx1001GUI.UserControls
{
    /// <summary>
    /// Interaction logic for UltraLowDistrortionTone.xaml
    /// </summary>
    public partial class UltraLowDistrortionTone : UserControl
    {
        /// <summary>
        /// Must stay above the Register calls that read it, because static initializers run in
        /// order and Register throws on a null owner type.
        /// </summary>
        static Type classType = typeof(UltraLowDistrortionTone); // The "typeof()" will allow for inheritance

        public static readonly DependencyProperty MagnitudeProperty = DependencyProperty.Register("Magnitude", typeof(string), classType);
        public static readonly DependencyProperty FrequencyProperty = DependencyProperty.Register("Frequency", typeof(string), classType);
        public static readonly DependencyProperty MagnitudeUnitsProperty = DependencyProperty.Register("MagnitudeUnits", typeof(ObservableCollection<MagnitudeUnit>), classType);
        /// <summary>
        /// SetValue rejects values that are not of type MagnitudeUnit, and with no metadata a
        /// binding on this property is one-way unless Mode=TwoWay is set.
        /// </summary>
        public static readonly DependencyProperty SelectedMagnitudeUnitProperty = DependencyProperty.Register("SelectedMagnitudeUnit", typeof(MagnitudeUnit), classType);

        public UltraLowDistrortionTone()
        {
            InitializeComponent();
        }

        public string Magnitude
        {
            get
            {
                return (string)GetValue(MagnitudeProperty);
            }
            set
            {
                SetValue(MagnitudeProperty, value);
            }
        }

        public string Frequency
        {
            get
            {
                return (string)GetValue(FrequencyProperty);
            }
            set
            {
                SetValue(FrequencyProperty, value);
            }
        }

        public ObservableCollection<MagnitudeUnit> MagnitudeUnits
        {
            get
            {
                return (ObservableCollection<MagnitudeUnit>)GetValue(MagnitudeUnitsProperty);
            }
            set
            {
                SetValue(MagnitudeUnitsProperty, value);
            }
        }

        public MagnitudeUnit SelectedMagnitudeUnit
        {
            get
            {
                return (MagnitudeUnit)GetValue(SelectedMagnitudeUnitProperty);
            }
            set
            {
                SetValue(SelectedMagnitudeUnitProperty, value);
            }
        }
    }
}
