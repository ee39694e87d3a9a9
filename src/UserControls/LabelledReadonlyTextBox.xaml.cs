/*
 * A labelled read-only text box whose label, text and tooltip are dependency properties, so parent
 * markup can bind them; the wrappers only forward to GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Controls;

namespace Admx1001GUI.UserControls
{
    /// <summary>
    /// Interaction logic for LabelledReadonlyTextBox.xaml
    /// </summary>
    public partial class LabelledReadonlyTextBox : UserControl
    {
        /// <summary>
        /// None of the three registrations gives default metadata, so unset values read back as
        /// null.
        /// </summary>
        public static DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(LabelledReadonlyTextBox));

        /// <summary>
        /// Bindings and XAML attributes use the registered name Text; the field name plays no part
        /// in that lookup.
        /// </summary>
        public static DependencyProperty MyTextProperty = DependencyProperty.Register("Text", typeof(string), typeof(LabelledReadonlyTextBox));

        public static readonly DependencyProperty MyToolTipContentProperty = DependencyProperty.Register("ToolTipContent", typeof(string), typeof(LabelledReadonlyTextBox));

        public LabelledReadonlyTextBox()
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

        public string ToolTipContent
        {
            get => (string)GetValue(MyToolTipContentProperty);
            set => SetValue(MyToolTipContentProperty, value);
        }
    }
}
