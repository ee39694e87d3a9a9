/*
 * Backs a labelled read-only value that has a selectable unit. Markup binds the label, the text,
 * any sequence of unit choices and the selected unit, plus separate tooltip strings for the value
 * and for the unit. Each CLR property only reads or writes its dependency property, so bindings
 * and code share one stored value.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Admx1001GUI.UserControls
{
    /// <summary>
    /// Interaction logic for LabelledReadOnlyTextUnit.xaml
    /// </summary>
    public partial class LabelledReadOnlyTextUnit : UserControl
    {
        /// <summary>
        /// Static initializers run in textual order, so this owner type must be declared before the
        /// registrations below use it.
        /// </summary>
        private static Type classType = typeof(LabelledReadOnlyTextUnit);

        public static DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), classType);

        /// <summary>
        /// Registered under the name Text, and WPF looks properties up by that registered name, so
        /// markup uses Text and not the field name.
        /// </summary>
        public static DependencyProperty MyTextProperty = DependencyProperty.Register("Text", typeof(string), classType);

        /// <summary>
        /// Typed as a plain IEnumerable so any sequence, such as a collection of enum values, can
        /// supply the unit choices; SelectedUnit is object for the same reason.
        /// </summary>
        public static DependencyProperty MyUnitsSourceProperty = DependencyProperty.Register("UnitsSource", typeof(IEnumerable), classType);

        public static DependencyProperty MySelectedUnitProperty = DependencyProperty.Register("SelectedUnit", typeof(object), classType);

        public static readonly DependencyProperty MyToolTipContentProperty = DependencyProperty.Register("ToolTipContent", typeof(string), classType);

        public static readonly DependencyProperty MyToolTipContentUnitProperty = DependencyProperty.Register("ToolTipContentUnit", typeof(string), classType);

        public LabelledReadOnlyTextUnit()
        {
            InitializeComponent();
        }

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(MyTextProperty);
            set => SetValue(MyTextProperty, value);
        }

        public IEnumerable UnitsSource
        {
            get => (IEnumerable)GetValue(MyUnitsSourceProperty);
            set => SetValue(MyUnitsSourceProperty, value);
        }

        public object SelectedUnit
        {
            get => GetValue(MySelectedUnitProperty);
            set => SetValue(MySelectedUnitProperty, value);
        }

        public string ToolTipContent
        {
            get => (string)GetValue(MyToolTipContentProperty);
            set => SetValue(MyToolTipContentProperty, value);
        }

        public string ToolTipContentUnit
        {
            get => (string)GetValue(MyToolTipContentUnitProperty);
            set => SetValue(MyToolTipContentUnitProperty, value);
        }
    }
}
