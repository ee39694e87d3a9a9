/*
 * Code-behind for a WPF control that combines a label, a free-text field and a unit selector, with
 * separate tooltips for the text and the unit. All values live in dependency properties registered
 * here. The CLR properties only forward to GetValue and SetValue, so the XAML markup from
 * InitializeComponent and callers' bindings share one store. The text is kept as a string, so any
 * parsing of it happens outside this class.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Admx1001GUI.UserControls
{
    /// <summary>
    /// Interaction logic for LabelledTextUnit.xaml
    /// </summary>
    public partial class LabelledTextUnit : UserControl
    {
        /// <summary>
        /// Must stay above the Register calls, since static initializers run top to bottom and a
        /// null owner type makes Register throw.
        /// </summary>
        static Type classType = typeof(LabelledTextUnit); // The "typeof()" will allow for inheritance


        public static DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), classType);
        public static DependencyProperty MyTextProperty = DependencyProperty.Register("Text", typeof(string), classType);
        public static DependencyProperty MyUnitsSourceProperty = DependencyProperty.Register("UnitsSource", typeof(IEnumerable), classType);
        /// <summary>
        /// Typed as object, so any unit value is accepted; with no metadata it starts as null, and
        /// bindings default to one-way.
        /// </summary>
        public static DependencyProperty MySelectedUnitProperty = DependencyProperty.Register("SelectedUnit", typeof(object), classType);
        public static readonly DependencyProperty MyToolTipContentProperty = DependencyProperty.Register("ToolTipContent", typeof(string), classType);
        public static readonly DependencyProperty MyToolTipContentForUnitProperty = DependencyProperty.Register("ToolTipContentForUnit", typeof(string), classType);

        public LabelledTextUnit()
        {
            InitializeComponent();
        }
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(MyTextProperty); }
            set { SetValue(MyTextProperty, value); }
        }

        public IEnumerable UnitsSource
        {
            get { return (IEnumerable)GetValue(MyUnitsSourceProperty); }
            set { SetValue(MyUnitsSourceProperty, value); }
        }

        public object SelectedUnit
        {
            get { return GetValue(MySelectedUnitProperty); }
            set { SetValue(MySelectedUnitProperty, value); }
        }

        public string ToolTipContent
        {
            get { return (string)GetValue(MyToolTipContentProperty); }
            set { SetValue(MyToolTipContentProperty, value); }
        }

        public string ToolTipContentForUnit
        {
            get { return (string)GetValue(MyToolTipContentForUnitProperty); }
            set { SetValue(MyToolTipContentForUnitProperty, value); }
        }
    }
}
