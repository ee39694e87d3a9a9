/*
 * Manages the link to the evaluation board through the shared Sdp object and shows its state as
 * status text, an image path and a button caption. The constructor tries Init, and if Init fails
 * it calls Disconnect. It then starts a loop that sets ButtonState true every 3000 ms until its
 * token is canceled. The connect command cancels that loop and toggles the link on a worker
 * thread, choosing connect or disconnect from the current image path, which therefore serves as
 * the connection state.
 */
using Admx1001;
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Admx1001GUI.ViewModel
{
    class DeviceConnectionViewModel: INotifyPropertyChanged
    {
        Admx1001.Sdp AdmxSdp;
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Async Properties

        /// <summary>
        /// Canceled by the first ConnectDisconnectExecute. No new source is ever created, so the
        /// status loop does not restart.
        /// </summary>
        CancellationTokenSource TokenSource;
        int ConnectionCheckInterval = 3000;

        /// <summary>
        /// True while an Init attempt has not succeeded; the try block that follows each attempt
        /// calls Disconnect when it is set.
        /// </summary>
        private bool initFailed;

        private string deviceStatus;
        public string DeviceStatus
        {
            get
            {
                return deviceStatus;
            }
            set
            {
                deviceStatus = value;
                OnPropertyChanged("DeviceStatus");
            }
        }
        private bool buttonState;
        public bool ButtonState
        {
            get
            {
                return buttonState;
            }
            set
            {
                buttonState = value;
                OnPropertyChanged("ButtonState");
            }
        }

        private string connectButtonText;
        public string ConnectButtonText
        {
            get
            {
                return connectButtonText;
            }
            set
            {
                connectButtonText = value;
                OnPropertyChanged("ConnectButtonText");
            }
        }

        private string imageSource;
        public string ImageSource
        {
            get
            {
                return imageSource;
            }
            set
            {
                imageSource = value;
                OnPropertyChanged("ImageSource");
            }
        }

        /// <summary>
        /// Leads the Version string, followed by the firmware, Verilog, PCB and module identifiers
        /// joined with hyphens.
        /// </summary>
        private string BuildID = "RT-2.0.0-1";
        private string version;
        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        private string connectToolTip;
        public string ConnectToolTip
        {
            get
            {
                return connectToolTip;
            }
            set
            {
                connectToolTip = value;
            }
        }

        #endregion Async Properties

        public DeviceConnectionViewModel()
        {
            AdmxSdp = Admx1001Model.AdmxModel().Sdp;
            try
            {
                AdmxSdp.Init();
                initFailed = false;
                DeviceStatus = "READY";
                ImageSource = "../Images/pwr_green_notext.png";

                Version = string.Format("{0}-{1}-{2}-{3}-{4}", BuildID, AdmxSdp.FirmwareVersion, AdmxSdp.VerilogVersion, AdmxSdp.PCBVersion, AdmxSdp.ModuleID);
                ConnectButtonText = "Connected";
                ButtonState = true;
            }
            catch (Exception e)
            {
                initFailed = true;
                DeviceStatus = e.Message;
                ImageSource = "../Images/pwr_red_notext.png";
                ConnectButtonText = "Disconnected";
                ButtonState = false;
            }
            try
            {
                // A failed Init is followed by Disconnect; an exception there replaces the status
                // text with its message.
                if (initFailed)
                {
                    AdmxSdp.Disconnect();
                }
            }
            catch (Exception e)
            {
                DeviceStatus = e.Message;
            }

            TokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = TokenSource.Token;
            // Not awaited, so the loop runs in the background while the constructor continues.
            CheckDeviceConnection(cancellationToken);

            PopulateToolTipInfo();
        }

        #region Async Methods
        /// <summary>
        /// The image path picks the branch: red leads to a connect attempt and green to a
        /// disconnect. initFailed is set before Init so that, if Init throws, the second try block
        /// disconnects. On error the image stays as it was, the caption is restored to match it,
        /// and the message is shown. ButtonState becomes true on every path, which re-enables the
        /// button.
        /// </summary>
        public async Task ConnectToDevice()
        {
            await Task.Run(() =>
            {
                try
                {
                    if (ImageSource == "../Images/pwr_red_notext.png")
                    {
                        initFailed = true;
                        AdmxSdp.Init();
                        initFailed = false;
                        ImageSource = "../Images/pwr_green_notext.png";
                        DeviceStatus = "READY";
                        ConnectButtonText = "Connected";
                    }
                    else if (ImageSource == "../Images/pwr_green_notext.png")
                    {
                        AdmxSdp.Disconnect();
                        initFailed = false;
                        ImageSource = "../Images/pwr_red_notext.png";
                        DeviceStatus = "NOT READY";
                        ConnectButtonText = "Disconnected";
                    }
                    ButtonState = true;
                }
                catch (Exception e)
                {

                    DeviceStatus = e.Message;
                    if (ImageSource == "../Images/pwr_green_notext.png")
                    {
                        ImageSource = "../Images/pwr_green_notext.png";
                        ConnectButtonText = "Connected";
                    }
                    else if (ImageSource == "../Images/pwr_red_notext.png")
                    {
                        ImageSource = "../Images/pwr_red_notext.png";
                        ConnectButtonText = "Disconnected";
                    }
                    ButtonState = true;
                }
                try
                {
                    if (initFailed)
                    {
                        AdmxSdp.Disconnect();
                    }
                }
                catch (Exception e)
                {
                    DeviceStatus = e.Message;
                }
            });
        }

        /// <summary>
        /// Cancellation makes Task.Delay throw TaskCanceledException, which ends the loop. The
        /// while check matters only when the token is canceled during CheckDeviceStatus.
        /// </summary>
        public async Task CheckDeviceConnection(CancellationToken cancellationToken)
        {
            await Task.Run(async () =>
            {
                do
                {
                    CheckDeviceStatus();
                    await Task.Delay(ConnectionCheckInterval, cancellationToken);
                }
                while (!cancellationToken.IsCancellationRequested);
            });

        }

        /// <summary>
        /// Only re-enables the button; it does not query the board.
        /// </summary>
        public void CheckDeviceStatus()
        {
            ButtonState = true;
        }

        #endregion Async Methods

        #region ToolTip Methods
        private void PopulateToolTipInfo()
        {
            ConnectToolTip = "Button to connect/disconnect the eval board to the UI";
        }
        #endregion

        #region Commands and Event Declaration

        ICommand _connectdisconnectCommand;
        public ICommand ConnectDisconnectCommand
        {
            get
            {
                if (_connectdisconnectCommand == null)
                {
                    _connectdisconnectCommand = new RelayCommands(param => this.ConnectDisconnectExecute(param), param => this.CanConnectDisconnectExecute(param));
                }
                return _connectdisconnectCommand;
            }
        }

        /// <summary>
        /// Disables the button until ConnectToDevice sets it back. The call is not awaited, so the
        /// command returns at once.
        /// </summary>
        private void ConnectDisconnectExecute(object parameter)
        {
            TokenSource.Cancel();
            ButtonState = false;
            ConnectToDevice();
        }

        private void resetButtonState()
        {
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Always enabled; ButtonState is the separate flag that is toggled around a connect or
        /// disconnect.
        /// </summary>
        private bool CanConnectDisconnectExecute(object parameter)
        {
            return true;
        }

        #endregion Execute Commands and Events

        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged Implementation
    }
}
