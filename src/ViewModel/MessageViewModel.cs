/*
 * Mirrors the five message lists of Admx1001.Log into observable collections for the view and
 * keeps a count for each. Every 5000 ms a background loop posts one clear and then one add per
 * message type to the dispatcher of the constructing thread. As a result the collections change
 * only on that thread, and each list is rebuilt rather than appended to. The dismiss command
 * empties both the local lists and the log itself.
 */
using Admx1001;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Admx1001GUI.ViewModel
{
    public class MessageViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Captured from the constructing thread, so the view model must be created on the UI
        /// thread for the collections to change there.
        /// </summary>
        private readonly Dispatcher dispatcher;
        /// <summary>
        /// Created once in the constructor and reused by every BeginInvoke call in PollStatus.
        /// </summary>
        private readonly Action<Tuple<uint, string, string>[], MessageType> Add;
        private readonly Action Clear;

        ObservableCollection<Tuple<uint, string, string>> _errorArray;
        public ObservableCollection<Tuple<uint, string, string>> ErrorArray
        {
            get
            {
                return _errorArray;
            }
            set
            {
                _errorArray = value;
                NotifyPropertyChanged("ErrorArray");
            }
        }

        ObservableCollection<Tuple<uint, string, string>> _boardStatusArray;
        public ObservableCollection<Tuple<uint, string, string>> BoardStatusArray
        {
            get
            {
                return _boardStatusArray;
            }
            set
            {
                _boardStatusArray = value;
                NotifyPropertyChanged("BoardStatusArray");
            }
        }

        ObservableCollection<Tuple<uint, string, string>> _sourceCommandArray;
        public ObservableCollection<Tuple<uint, string, string>> SourceCommandArray
        {
            get
            {
                return _sourceCommandArray;
            }
            set
            {
                _sourceCommandArray = value;
                NotifyPropertyChanged("SourceCommandArray");
            }
        }

        ObservableCollection<Tuple<uint, string, string>> _acquisitionCommandArray;
        public ObservableCollection<Tuple<uint, string, string>> AcquisitionCommandArray
        {
            get
            {
                return _acquisitionCommandArray;
            }
            set
            {
                _acquisitionCommandArray = value;
                NotifyPropertyChanged("AcquisitionCommandArray");
            }
        }

        ObservableCollection<Tuple<uint, string, string>> _statusArray;
        public ObservableCollection<Tuple<uint, string, string>> StatusArray
        {
            get
            {
                return _statusArray;
            }
            set
            {
                _statusArray = value;
                NotifyPropertyChanged("StatusArray");
            }
        }

        private int totalError;
        public int TotalError
        {
            get
            {
                return totalError;
            }
            set
            {
                totalError = value;
                NotifyPropertyChanged("TotalError");
            }
        }

        private int totalStatus;
        public int TotalStatus
        {
            get
            {
                return totalStatus;
            }
            set
            {
                totalStatus = value;
                NotifyPropertyChanged("TotalStatus");
            }
        }

        private int totalBoardStatus;
        public int TotalBoardStatus
        {
            get
            {
                return totalBoardStatus;
            }
            set
            {
                totalBoardStatus = value;
                NotifyPropertyChanged("TotalBoardStatus");
            }
        }

        private int totalAcquisitionCommand;
        public int TotalAcquisitionCommand
        {
            get
            {
                return totalAcquisitionCommand;
            }
            set
            {
                totalAcquisitionCommand = value;
                NotifyPropertyChanged("TotalAcquisitionCommand");
            }
        }

        private int totalSourceCommand;
        public int TotalSourceCommand
        {
            get
            {
                return totalSourceCommand;
            }
            set
            {
                totalSourceCommand = value;
                NotifyPropertyChanged("TotalSourceCommand");
            }
        }

        /// <summary>
        /// Holds the collection instances assigned in the constructor. A collection assigned later
        /// through its property is not in the map, so polling and clearing keep using the earlier
        /// instance.
        /// </summary>
        private readonly Dictionary<MessageType, ObservableCollection<Tuple<uint, string, string>>> MessageArrayMap;
        public MessageViewModel()
        {
            ErrorArray = new ObservableCollection<Tuple<uint, string, string>>();
            BoardStatusArray = new ObservableCollection<Tuple<uint, string, string>>();
            SourceCommandArray = new ObservableCollection<Tuple<uint, string, string>>();
            AcquisitionCommandArray = new ObservableCollection<Tuple<uint, string, string>>();
            StatusArray = new ObservableCollection<Tuple<uint, string, string>>();

            dispatcher = Dispatcher.CurrentDispatcher;
            Add = new System.Action<Tuple<uint, string, string>[], MessageType>(AddToStatus);
            Clear = new System.Action(ClearStatus);

            MessageArrayMap = new Dictionary<MessageType, ObservableCollection<Tuple<uint, string, string>>>()
            {
                {MessageType.boardStatusMessageType, BoardStatusArray},
                {MessageType.acquisitionCommandMessageType, AcquisitionCommandArray},
                {MessageType.sourceCommandMessageType, SourceCommandArray},
                {MessageType.errorMessageType, ErrorArray},
                {MessageType.statusMessageType, StatusArray},
            };

            //The polling starts
            StartPolling();
        }

        #region Functions for adding, updating and clearing messages

        /// <summary>
        /// Adds the messages in reverse order, so the last element of the fetched array appears
        /// first; after the preceding clear, an array a, b, c becomes c, b, a. The count is taken
        /// after adding, so it includes anything already in the collection.
        /// </summary>
        private void AddToStatus(Tuple<uint, string, string>[] messagesToAdd, MessageType messageType)
        {
            for (int i = (messagesToAdd.Length - 1); i >= 0; i--)
            {
                MessageArrayMap[messageType].Add(messagesToAdd[i]);
            }
            SetCount(MessageArrayMap[messageType].Count, messageType);
        }

        /// <summary>
        /// Empties every mapped collection and sets each count to 0 through SetCount.
        /// </summary>
        private void ClearStatus()
        {
            foreach (var kvp in MessageArrayMap)
            {
                kvp.Value.Clear();
                SetCount(kvp.Value.Count, kvp.Key);
            }
        }

        /// <summary>
        /// Routes a count to the matching Total property; a message type without a case is ignored.
        /// </summary>
        private void SetCount(int count, MessageType messagetype)
        {
            switch (messagetype)
            {
                case MessageType.statusMessageType:
                    TotalStatus = count;
                    break;
                case MessageType.errorMessageType:
                    TotalError = count;
                    break;
                case MessageType.boardStatusMessageType:
                    TotalBoardStatus = count;
                    break;
                case MessageType.acquisitionCommandMessageType:
                    TotalAcquisitionCommand = count;
                    break;
                case MessageType.sourceCommandMessageType:
                    TotalSourceCommand = count;
                    break;
                default:
                    return;
            }
        }

        #endregion

        #region Start Polling of Messages

        /// <summary>
        /// The loop never ends, so the awaited task completes only if GetMessageArray or
        /// BeginInvoke throws.
        /// </summary>
        public async void StartPolling()
        {
            await System.Threading.Tasks.Task.Run(() => PollStatus());
        }

        private void PollStatus()
        {
            while (true)
            {
                // Clear is posted before the adds, and BeginInvoke calls at the same priority run
                // in order, so each cycle shows only the messages fetched in that cycle.
                dispatcher.BeginInvoke(Clear);
                foreach (var kvp in MessageArrayMap)
                {
                    // GetMessageArray runs here on the polling thread; only the add itself is
                    // deferred to the dispatcher.
                    dispatcher.BeginInvoke(Add, new object[] { Admx1001.Log.GetMessageArray(kvp.Key), kvp.Key });
                }
                Thread.Sleep(5000);
            }
        }
        #endregion

        #region INotifyPropertyChanged and Command Methods and Event Handlers
        //The Notify Change Property Event
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        ICommand _dismissAllCommand;
        public ICommand DismissAllCommand
        {
            get
            {
                if (_dismissAllCommand == null)
                {
                    _dismissAllCommand = new RelayCommands(param => this.DismissAllExecute(param), param => this.CanDismissAllExecute(param));
                }
                return _dismissAllCommand;
            }
        }
        /// <summary>
        /// The log is cleared as well as the local lists; otherwise the next poll would fetch the
        /// same messages again.
        /// </summary>
        private void DismissAllExecute(object parameter)
        {
            ClearStatus();
            Admx1001.Log.ClearMessages();
        }
        /// <summary>
        /// Always enabled.
        /// </summary>
        private bool CanDismissAllExecute(object parameter)
        {
            return true;
        }

        #endregion
    }
}
