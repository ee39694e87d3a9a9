/*
 * Code-behind for a WPF control that shows a label with two selectors, one for a list of values
 * and one for units, each with its own tooltip. Every setting is a dependency property, and each
 * CLR property only wraps GetValue or SetValue, so the XAML markup loaded by InitializeComponent
 * and outside bindings read and write the same store. Nothing here checks or links the values, so
 * the selected item and the selected unit change independently.
 */
using Admx1001;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Admx1001GUI.UserControls
{
    /// <summary>
    /// Interaction logic for LabelledComboUnit.xaml
    /// </summary>
    public partial class LabelledComboUnit : UserControl
    {
        /// <summary>
        /// Must be declared before the Register calls that read it, because static initializers run
        /// top to bottom and a null owner type makes Register throw.
        /// </summary>
        static Type classType = typeof(LabelledComboUnit); // The "typeof()" will allow for inheritance


        public static DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), classType);
        /// <summary>
        /// Typed as ObservableCollection&lt;string&gt;, so SetValue rejects any other collection
        /// type with an ArgumentException, while UnitsSource below accepts any IEnumerable.
        /// </summary>
        public static DependencyProperty MyItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(ObservableCollection<string>), classType);
        public static DependencyProperty MySelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), classType);
        public static DependencyProperty MyUnitsSourceProperty = DependencyProperty.Register("UnitsSource", typeof(IEnumerable), classType);
        /// <summary>
        /// Both selections are registered without metadata, so their default is null, and bindings
        /// need Mode=TwoWay to carry a choice back to the source.
        /// </summary>
        public static DependencyProperty MySelectedUnitProperty = DependencyProperty.Register("SelectedUnit", typeof(object), classType);
        public static readonly DependencyProperty MyToolTipContentProperty = DependencyProperty.Register("ToolTipContent", typeof(string), classType);
        public static readonly DependencyProperty MyToolTipContentUnitProperty = DependencyProperty.Register("ToolTipContentUnit", typeof(string), classType);

        public LabelledComboUnit()
        {
            InitializeComponent();
        }

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public ObservableCollection<string> ItemsSource
        {
            get { return (ObservableCollection<string>)GetValue(MyItemsSourceProperty); }
            set { SetValue(MyItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(MySelectedItemProperty); }
            set { SetValue(MySelectedItemProperty, value); }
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
        /// <summary>
        /// Bindings and XAML call SetValue directly and skip these CLR setters, so logic added to a
        /// setter would not run when the value changes through a binding.
        /// </summary>
        public string ToolTipContent
        {
            get { return (string)GetValue(MyToolTipContentProperty); }
            set { SetValue(MyToolTipContentProperty, value); }
        }

        public string ToolTipContentUnit
        {
            get { return (string)GetValue(MyToolTipContentUnitProperty); }
            set { SetValue(MyToolTipContentUnitProperty, value); }
        }
    }
}
