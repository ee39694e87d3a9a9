/*
 * Exposes a two-tone setting to markup as WPF dependency properties: a magnitude and frequency for
 * each tone, kept as strings, and for each tone its own list of magnitude units and its own
 * selected unit. Each CLR property only forwards to GetValue and SetValue on the matching
 * registration, so parent bindings, styles and code all read the same stored value. Names repeat
 * those of the single-tone control, which is allowed because each registration is keyed by its
 * owner type.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Admx1001;

namespace Admx1001GUI.UserControls
{
    /// <summary>
    /// Interaction logic for DualToneSettingsControl.xaml
    /// </summary>
    public partial class DualToneSettingsControl : UserControl
    {
        /// <summary>
        /// Must stay above the Register calls, since static field initializers run top to bottom
        /// and an earlier field would see this as null.
        /// </summary>
        private static Type classType = typeof(DualToneSettingsControl);

        /// <summary>
        /// No default metadata is given, so every string property here reads back as null until
        /// something sets or binds it.
        /// </summary>
        public static readonly DependencyProperty MagnitudeProperty = DependencyProperty.Register("Magnitude", typeof(string), classType);

        public static readonly DependencyProperty FrequencyProperty = DependencyProperty.Register("Frequency", typeof(string), classType);

        public static readonly DependencyProperty SecondaryFrequencyProperty = DependencyProperty.Register("SecondaryFrequency", typeof(string), classType);

        public static readonly DependencyProperty SecondaryMagnitudeProperty = DependencyProperty.Register("SecondaryMagnitude", typeof(string), classType);

        /// <summary>
        /// The two tones take separate unit collections, so each unit selector can be bound to its
        /// own list, or both can be bound to one shared list.
        /// </summary>
        public static readonly DependencyProperty MagnitudeUnitsProperty = DependencyProperty.Register("MagnitudeUnits", typeof(ObservableCollection<MagnitudeUnit>), classType);

        /// <summary>
        /// MagnitudeUnit is an enum, so without metadata this defaults to the enum's zero value,
        /// and the getter's cast never sees null.
        /// </summary>
        public static readonly DependencyProperty SelectedMagnitudeUnitProperty = DependencyProperty.Register("SelectedMagnitudeUnit", typeof(MagnitudeUnit), classType);

        public static readonly DependencyProperty SecondaryMagnitudeUnitsProperty = DependencyProperty.Register("SecondaryMagnitudeUnits", typeof(ObservableCollection<MagnitudeUnit>), classType);

        public static readonly DependencyProperty SelectedSecondaryMagnitudeUnitProperty = DependencyProperty.Register("SelectedSecondaryMagnitudeUnit", typeof(MagnitudeUnit), classType);

        public DualToneSettingsControl()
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

        public string SecondaryFrequency
        {
            get => (string)GetValue(SecondaryFrequencyProperty);
            set => SetValue(SecondaryFrequencyProperty, value);
        }

        public string SecondaryMagnitude
        {
            get => (string)GetValue(SecondaryMagnitudeProperty);
            set => SetValue(SecondaryMagnitudeProperty, value);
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

        public ObservableCollection<MagnitudeUnit> SecondaryMagnitudeUnits
        {
            get => (ObservableCollection<MagnitudeUnit>)GetValue(SecondaryMagnitudeUnitsProperty);
            set => SetValue(SecondaryMagnitudeUnitsProperty, value);
        }

        public MagnitudeUnit SelectedSecondaryMagnitudeUnit
        {
            get => (MagnitudeUnit)GetValue(SelectedSecondaryMagnitudeUnitProperty);
            set => SetValue(SelectedSecondaryMagnitudeUnitProperty, value);
        }
    }
}
