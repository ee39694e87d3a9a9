/*
 * Exposes a single-tone setting to markup as WPF dependency properties: a magnitude and a
 * frequency, both kept as strings, the list of magnitude units to choose from, and the selected
 * unit. The CLR properties only forward to GetValue and SetValue, so a parent view can bind its
 * own unit collection and values into this control and read back what the user picks.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Admx1001;

namespace Admx1001GUI.UserControls
{
    /// <summary>
    /// Interaction logic for SingleToneSettingsControl.xaml
    /// </summary>
    public partial class SingleToneSettingsControl : UserControl
    {
        /// <summary>
        /// Static fields initialize in textual order, so this must precede the registrations that
        /// pass it as owner.
        /// </summary>
        private static Type classType = typeof(SingleToneSettingsControl);

        /// <summary>
        /// Without default metadata, Magnitude and Frequency read back as null until set or bound.
        /// </summary>
        public static readonly DependencyProperty MagnitudeProperty = DependencyProperty.Register("Magnitude", typeof(string), classType);

        public static readonly DependencyProperty FrequencyProperty = DependencyProperty.Register("Frequency", typeof(string), classType);

        public static readonly DependencyProperty MagnitudeUnitsProperty = DependencyProperty.Register("MagnitudeUnits", typeof(ObservableCollection<MagnitudeUnit>), classType);

        /// <summary>
        /// MagnitudeUnit is an enum, so the unset default is its zero value rather than null, and
        /// the getter's cast never fails.
        /// </summary>
        public static readonly DependencyProperty SelectedMagnitudeUnitProperty = DependencyProperty.Register("SelectedMagnitudeUnit", typeof(MagnitudeUnit), classType);

        public SingleToneSettingsControl()
        {
            InitializeComponent();
        }

        public string Magnitude
        {
            get => (string)GetValue(MagnitudeProperty);
            set => SetValue(MagnitudeProperty, value);
        }

        public string Frequency
        {
            get => (string)GetValue(FrequencyProperty);
            set => SetValue(FrequencyProperty, value);
        }

        public ObservableCollection<MagnitudeUnit> MagnitudeUnits
        {
            get => (ObservableCollection<MagnitudeUnit>)GetValue(MagnitudeUnitsProperty);
            set => SetValue(MagnitudeUnitsProperty, value);
        }

        public MagnitudeUnit SelectedMagnitudeUnit
        {
            get => (MagnitudeUnit)GetValue(SelectedMagnitudeUnitProperty);
            set => SetValue(SelectedMagnitudeUnitProperty, value);
        }

        private void LabelledReadonlyTextBox_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
