/*
 * Code-behind for a WPF control that pairs a label with a text box, exposing the label, the text
 * and the tooltip as dependency properties that the XAML markup binds to.
 */
using System.Windows;
using System.Windows.Controls;

namespace Admx1001GUI.UserControls
{
    /// <summary>
    /// Interaction logic for LabelledTextBox.xaml
    /// </summary>

    // https://www.wpftutorial.net/DependencyProperties.html
    public partial class LabelledTextBox : UserControl
    {
        public static DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(LabelledTextBox));
        /// <summary>
        /// XAML and bindings use the name given to Register, not the field name, so the wrapper
        /// below must keep the name Text.
        /// </summary>
        public static DependencyProperty MyTextProperty = DependencyProperty.Register("Text", typeof(string), typeof(LabelledTextBox));
        public static readonly DependencyProperty MyToolTipContentProperty = DependencyProperty.Register("ToolTipContent", typeof(string), typeof(LabelledTextBox));

        public LabelledTextBox()
        {
            InitializeComponent();
        }
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// Bindings call SetValue directly and skip this setter, so logic added here would not run
        /// when the text changes through a binding; until it is set, the value is null.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(MyTextProperty); }
            set { SetValue(MyTextProperty, value); }
        }

        public string ToolTipContent
        {
            get { return (string)GetValue(MyToolTipContentProperty); }
            set { SetValue(MyToolTipContentProperty, value); }
        }
    }
}
