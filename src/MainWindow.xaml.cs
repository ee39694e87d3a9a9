/*
 * Window code-behind that makes itself the data context so its XAML binds to its own properties,
 * centres itself on screen, and lets a button toggle five docking panes between hidden and shown.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Admx1001GUI
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The getter always returns the same fixed text, and the setter discards whatever is
        /// assigned.
        /// </summary>
        public string MyLabel
        {
            get { return "Not defined"; }
            set { }
        }
        /// <summary>
        /// Each read builds a new three-item list, so bound controls always get these same entries.
        /// </summary>
        public List<string> Options
        {
            get { return new List<string>() { "First", "Second", "Third" }; }
            set { _property = value; }
        }
        public string SimpleStringProperty { get; set; }
        private List<string> _property;
        /// <summary>
        /// Each toggle flips this flag; when the flag was false the panes are hidden, when true
        /// they are shown.
        /// </summary>
        private bool isNotificationVisible;
        public MainWindow()
        {
            InitializeComponent();
            this.DataContext = this;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // Must start false so that the call below hides the panes: startup leaves them hidden
            // with the flag true, and the first click shows them.
            isNotificationVisible = false;
            SetNotificationVisibility();
        }



        private void notifyButton_Click(object sender, RoutedEventArgs e)
        {
            SetNotificationVisibility();
        }

        private void SetNotificationVisibility()
        {
            if (isNotificationVisible == false)
            {
                isNotificationVisible = true;
                MessageAnchorable.Hide();
                StatusAnchorable.Hide();
                BoardStatusAnchorable.Hide();
                AcquisitionCommandStatusAnchorable.Hide();
                SourceCommandStatusAnchorable.Hide();
            }
            else
            {
                isNotificationVisible = false;
                MessageAnchorable.Show();
                StatusAnchorable.Show();
                BoardStatusAnchorable.Show();
                AcquisitionCommandStatusAnchorable.Show();
                SourceCommandStatusAnchorable.Show();
            }
        }

    }
}
