/*
 * Exposes a DC level setting to markup as WPF dependency properties: a magnitude kept as a string,
 * the list of magnitude units to choose from, and the chosen unit. Values live in the dependency
 * property store rather than in fields, and the CLR properties only forward to GetValue and
 * SetValue, so bindings and code see the same value.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Admx1001;

namespace Admx1001GUI.UserControls
{
    /// <summary>
    /// Interaction logic for DCToneSettingsControl.xaml
    /// </summary>
    public partial class DCToneSettingsControl : UserControl
    {
        /// <summary>
        /// Owner type shared by every Register call below; static initializers run in textual
        /// order, so this must stay above the property fields that read it.
        /// </summary>
        private static Type classType = typeof(DCToneSettingsControl);

        public static readonly DependencyProperty MagnitudeProperty = DependencyProperty.Register("Magnitude", typeof(string), classType);

        public static readonly DependencyProperty MagnitudeUnitsProperty = DependencyProperty.Register("MagnitudeUnits", typeof(ObservableCollection<MagnitudeUnit>), classType);

        public static readonly DependencyProperty SelectedMagnitudeUnitProperty = DependencyProperty.Register("SelectedMagnitudeUnit", typeof(MagnitudeUnit), classType);

        public DCToneSettingsControl()
        {
            InitializeComponent();
        }

        public string Magnitude
        {
            get => (string)GetValue(MagnitudeProperty);
            set => SetValue(MagnitudeProperty, value);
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
    }
}
