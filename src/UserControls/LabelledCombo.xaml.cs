/*
 * Code-behind for a WPF control that pairs a label with a combo box. The label text, item list,
 * selected item and tooltip text are dependency properties, so the XAML markup and outside
 * bindings share the same values. Each CLR property only forwards to GetValue or SetValue on its
 * registered property, and the markup loaded by InitializeComponent is what displays them.
 */
using Admx1001;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Admx1001GUI.UserControls
{
    /// <summary>
    /// Interaction logic for LabelledCombo.xaml
    /// </summary>
    public partial class LabelledCombo : UserControl
    {
        /// <summary>
        /// Static initializers run in textual order, so this field must stay above the Register
        /// calls; moved below them, it would still be null and Register would throw.
        /// </summary>
        static Type classType = typeof(LabelledCombo); // The "typeof()" will allow for inheritance


        public static DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), classType);
        public static DependencyProperty MyItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), classType);
        /// <summary>
        /// Registered without metadata, so it starts as null and bindings on SelectedItem are
        /// one-way by default; they need Mode=TwoWay to carry a user's choice back to the source.
        /// </summary>
        public static DependencyProperty MySelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), classType);
        public static DependencyProperty MyUnitsSourceProperty = DependencyProperty.Register("UnitsSource", typeof(List<string>), classType);
        public static readonly DependencyProperty MyToolTipContentProperty = DependencyProperty.Register("ToolTipContent", typeof(string), classType);

        public LabelledCombo()
        {
            InitializeComponent();
        }

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(MyItemsSourceProperty); }
            set { SetValue(MyItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(MySelectedItemProperty); }
            set { SetValue(MySelectedItemProperty, value); }
        }

        public string ToolTipContent
        {
            get { return (string)GetValue(MyToolTipContentProperty); }
            set { SetValue(MyToolTipContentProperty, value); }
        }

    }
}
