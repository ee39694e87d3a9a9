/*
 * Mirrors the latest message from the static StatusMessage.StatusMessageNotified event into a
 * single-line Status property for binding.
 */
using Admx1001;
using Admx1001GUI.Views;
using System;
using System.ComponentModel;

namespace Admx1001GUI.ViewModel
{
    class StatusViewModel : INotifyPropertyChanged
    {
        string _status;
        public StatusViewModel()
        {
            // Because the event is static, it keeps this instance alive for as long as the handler
            // stays attached.
            Admx1001.StatusMessage.StatusMessageNotified += AdmxStatus_StatusMessageNotified;

        }
        private void AdmxStatus_StatusMessageNotified(object sender, StatusMessage.StatusEventArgs e)
        {
            Status = e.statusMsg;
        }
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                // Only "\n" is removed, so a "\r" from "\r\n" line ends remains, and the lines are
                // joined without a space. A null message throws from Replace.
                _status = value.Replace("\n",string.Empty);
                NotifyPropertyChanged("Status");
            }
        }



        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
