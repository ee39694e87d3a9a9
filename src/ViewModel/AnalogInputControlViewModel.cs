/*
 * Connects the acquisition settings of the shared Admx1001 acquisition object to the view and
 * passes captured frames to the shared spectrum model. The constructor first copies the device's
 * current settings into the bindable properties. It then subscribes to connection events and
 * starts a background loop that reads samples every 100 ms and raises SamplesGenerated, whose
 * handler feeds the spectrum model. The IDataErrorInfo indexer writes the named property's current
 * value to the acquisition object and returns any exception message as the error text. Start and
 * Stop run on worker threads and share the start-command flag with the connection handler.
 */
using Admx1001;
using Measurement;
using NationalInstruments.Controls;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace Admx1001GUI.ViewModel
{
    internal class AnalogInputControlViewModel: INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Taken from Admx1001Model.AdmxModel() in the constructor; every setting write, gain table
        /// read, start, stop and sample read goes through this object.
        /// </summary>
        Admx1001.Acquisition.Acquisition AdmxAcquistion;
        /// <summary>
        /// Written only by Sdp_DeviceConnected and false until the first connection event arrives;
        /// Stop re-enables the start command only while it is true.
        /// </summary>
        bool IsDeviceConnected;
        /// <summary>
        /// Spectrum model that receives each polled frame; it is assigned in the constructor before
        /// polling starts.
        /// </summary>
        Spectrum SpectralMeasurement;

        #region Acquisition Specific Properties
        public ObservableCollection<string> InputRanges { get; set; }
        private string _selectedInputRange;
        /// <summary>
        /// Holds a gain table entry as text; the indexer turns it back into a gain mode by its
        /// position in InputRanges, not by its numeric value.
        /// </summary>
        public string SelectedInputRange
        {
            get 
            { 
                return _selectedInputRange; 
            }
            set
            {
                _selectedInputRange = value;
                NotifyPropertyChanged("SelectedInputRange");
            }
        }

        public ObservableCollection<Admx1001.MagnitudeUnit> MagnitudeUnits { get; set; }
        private MagnitudeUnit selectedMagnitudeunit;
        public MagnitudeUnit SelectedMagnitudeUnit
        {
            get { return selectedMagnitudeunit; }
            set
            {
                selectedMagnitudeunit = value;
                NotifyPropertyChanged("SelectedMagnitudeUnit");
            }
        }


        private ObservableCollection<Admx1001.Filter> _filterTypes;
        public ObservableCollection<Admx1001.Filter> FilterTypes
        {
            get 
            { 
                return _filterTypes; 
            }
            set
            {
                _filterTypes = value;
                NotifyPropertyChanged("FilterTypes");
            }
        }

        private Admx1001.Filter _selectedFilterType;
        public Admx1001.Filter SelectedFilterType
        {
            get 
            { 
                return _selectedFilterType; 
            }
            set
            {
                _selectedFilterType = value;
                NotifyPropertyChanged("SelectedFilterType");
            }
        }


        private ObservableCollection<string> _dataRateUnits;
        public ObservableCollection<string> DataRateUnits
        {
            get 
            { 
                return _dataRateUnits; 
            }
            set
            {
                _dataRateUnits = value;
                NotifyPropertyChanged("DataRateUnits");
            }
        }

        private string _selectedDataRate;
        public string SelectedDataRate
        {
            get
            {
                return _selectedDataRate;
            }
            set
            {
                _selectedDataRate = value;
                NotifyPropertyChanged("SelectedDataRate");
            }
        }

        private string _acquisitionLength;
        /// <summary>
        /// Stored as text and notified only on a real change; the indexer converts it to the sample
        /// count.
        /// </summary>
        public string AcquisitionLength
        {
            get
            {
                return _acquisitionLength;
            }
            set
            {
                if (AcquisitionLength != value)
                {
                    _acquisitionLength = value;
                    NotifyPropertyChanged("AcquisitionLength");
                }
            }
        }

        private bool _isContinuousAcquisition;
        public bool IsContinuousAcquisition
        {
            get
            {
                return _isContinuousAcquisition;
            }
            set
            {
                if (IsContinuousAcquisition != value)
                {
                    _isContinuousAcquisition = value;
                    NotifyPropertyChanged("IsContinuousAcquisition");
                }
            }
        }

        private bool _isTriggeredAcquisition;
        public bool IsTriggeredAcquisition
        {
            get
            {
                return _isTriggeredAcquisition;
            }
            set
            {
                if (IsTriggeredAcquisition != value)
                {
                    _isTriggeredAcquisition = value;
                    NotifyPropertyChanged("IsTriggeredAcquisition");
                }
            }
        }

        private string _acquisitionDelay;
        /// <summary>
        /// Stored as text and notified only on a real change; the indexer parses it with int.Parse
        /// before writing it to the device.
        /// </summary>
        public string AcquisitionDelay
        {
            get
            {
                return _acquisitionDelay;
            }
            set
            {
                if (AcquisitionDelay != value)
                {
                    _acquisitionDelay = value;
                    NotifyPropertyChanged("AcquisitionDelay");
                }
            }
        }

        private string outputStatus;
        public string OutputStatus
        {
            get { return outputStatus; }
            set
            {
                outputStatus = value;
                NotifyPropertyChanged("OutputStatus");
            }
        }

        private string startbuttonText;
        public string StartbuttonText
        {
            get { return startbuttonText; }
            set
            {
                startbuttonText = value;
                NotifyPropertyChanged("StartbuttonText");
            }
        }

        private bool acquisitioninputPanelEnable;
        public bool AcquisitioninputPanelEnable
        {
            get { return acquisitioninputPanelEnable; }
            set
            {
                acquisitioninputPanelEnable = value;
                NotifyPropertyChanged("AcquisitioninputPanelEnable");
            }
        }

        private bool startbuttonState;
        /// <summary>
        /// Read by CanStartExecute, and the class mostly writes the field directly; its setter
        /// raises no notification, so the command's enabled state is refreshed only when
        /// RaiseCommandRequerySuggested runs.
        /// </summary>
        public bool StartbuttonState
        {
            get { return startbuttonState; }
            set
            {
                startbuttonState = value;
            }
        }
        #endregion

        #region ToolTip Accessors
        /// <summary>
        /// The tooltip texts are filled once by PopulateToolTipInfo in the constructor, and their
        /// setters raise no change notification.
        /// </summary>
        private string inputrangeToolTip;
        public string InputrangeToolTip
        {
            get { return inputrangeToolTip; }
            set
            {
                inputrangeToolTip = value;
            }
        }

        private string magnitudeunitToolTip;
        public string MagnitudeunitToolTip
        {
            get { return magnitudeunitToolTip; }
            set
            {
                magnitudeunitToolTip = value;
            }
        }

        private string filterToolTip;
        public string FilterToolTip
        {
            get { return filterToolTip; }
            set
            {
                filterToolTip = value;
            }
        }

        private string datarateToolTip;
        public string DatarateToolTip
        {
            get { return datarateToolTip; }
            set
            {
                datarateToolTip = value;
            }
        }

        private string acqlengthToolTip;
        public string AcqlengthToolTip
        {
            get { return acqlengthToolTip; }
            set
            {
                acqlengthToolTip = value;
            }
        }

        private string acqdelayToolTip;
        public string AcqdelayToolTip
        {
            get { return acqdelayToolTip; }
            set
            {
                acqdelayToolTip = value;
            }
        }

        private string startStopToolTip;
        public string StartStopToolTip
        {
            get { return startStopToolTip; }
            set
            {
                startStopToolTip = value;
            }
        }

        private string triggeracqToolTip;
        public string TriggeracqToolTip
        {
            get { return triggeracqToolTip; }
            set
            {
                triggeracqToolTip = value;
            }
        }

        private string continousacqToolTip;
        public string ContinousacqToolTip
        {
            get { return continousacqToolTip; }
            set
            {
                continousacqToolTip = value;
            }
        }
        #endregion

        #region Samples Generation and Event
        /// <summary>
        /// One args instance is reused for every frame, and only its samples reference changes, so
        /// a handler that keeps the args object sees the next frame's array there.
        /// </summary>
        SamplingEventArgs samplingArgs = new SamplingEventArgs();
        public event EventHandler<SamplingEventArgs> SamplesGenerated;
        public class SamplingEventArgs : EventArgs
        {
            public SamplingEventArgs()
            {
                samples = new double[0];
            }
            public double[] samples;
        }

        /// <summary>
        /// Handlers run on the polling thread, not on the UI thread.
        /// </summary>
        private void OnSamplesGenerated(SamplingEventArgs e)
        {
            if(SamplesGenerated!=null)
            {
                SamplesGenerated(this, e);
            }
        }

        /// <summary>
        /// Returns as soon as the loop is queued. PollSamples never returns, so the awaited task
        /// ends only if ReadSamples throws, and that exception then resurfaces from this async void
        /// method.
        /// </summary>
        public async void StartPolling()
        {
            await System.Threading.Tasks.Task.Run(() => PollSamples());
        }

        /// <summary>
        /// Reads one frame per pass, and a null result means no frame was ready. Both branches
        /// sleep 100 ms, so there are at most about ten reads per second, and fewer when
        /// ReadSamples itself takes time.
        /// </summary>
        private void PollSamples()
        {
            double[] singleAcquisitionSamples=null;
            while (true)
            {
                AdmxAcquistion.ReadSamples(out singleAcquisitionSamples);

                if (singleAcquisitionSamples != null)
                {
                    samplingArgs.samples = singleAcquisitionSamples;
                    OnSamplesGenerated(samplingArgs);
                    System.Threading.Thread.Sleep(100);
                }
                else
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Sets the data and the rate before ProcessSamples so that processing uses this frame's
        /// values. The int cast drops any fractional part of SamplingDataRate; for example, 1000.7
        /// becomes 1000.
        /// </summary>
        private void updatePlottingPoints(object sender, SamplingEventArgs e)
        {
            SpectralMeasurement.SampleData = e.samples;
            SpectralMeasurement.SamplingRate = (int)AdmxAcquistion.SamplingDataRate;
            SpectralMeasurement.ProcessSamples(true);
        }
        #endregion

        #region Commands and Operations
        /// <summary>
        /// Locks the settings panel and the start command before the device call, so settings
        /// cannot change while it runs. On success the caption becomes STOP and the command is
        /// re-enabled. On failure the panel is unlocked, the caption stays START and the exception
        /// text goes to OutputStatus.
        /// </summary>
        private async void Start()
        {
            this.AcquisitioninputPanelEnable = false;
            this.startbuttonState = false;
            await System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    AdmxAcquistion.Start();
                    OutputStatus = "START AnalogInput COMPLETED";
                    startbuttonState = true;
                    StartbuttonText = "STOP";
                    // startbuttonState changed on a worker thread without notification; this asks
                    // WPF to re-run the CanExecute checks.
                    RaiseCommandRequerySuggested();
                }
                catch (Exception e)
                {
                    OutputStatus = "START AnalogInput FAILED " + e.ToString();
                    AcquisitioninputPanelEnable = true;
                    startbuttonState = true;
                }
            });
        }

        /// <summary>
        /// The spectrum moving average is cleared before the device stops, so averaging starts from
        /// empty on the next run. The caption changes to START only on success. After a disconnect,
        /// IsDeviceConnected is false and the command stays disabled until a connection event
        /// re-enables it.
        /// </summary>
        private async void Stop()
        {
            startbuttonState = false;
            await System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    Admx1001Model.SpectrumModel().ClearMovingAverage();
                    AdmxAcquistion.Stop();
                    OutputStatus = "STOP AnalogInput COMPLETED";
                    if (IsDeviceConnected)
                    {
                        startbuttonState = true;
                    }
                    StartbuttonText = "START";
                    AcquisitioninputPanelEnable = true;
                    RaiseCommandRequerySuggested();

                }
                catch (Exception e)
                {
                    OutputStatus = "STOP AnalogInput FAILED " + e.ToString();
                    if (IsDeviceConnected)
                    { 
                        startbuttonState = true;
                    }
                    AcquisitioninputPanelEnable = true;
                }
            });
        }


        /// <summary>
        /// Rebuilds the range list from the device gain table and keeps the selection by position,
        /// not by text. For example, if the third entry was selected before a unit change, the
        /// third entry of the new table is selected afterwards. Exceptions are passed on to the
        /// caller, which reports them; the list may be left partly rebuilt.
        /// </summary>
        private void SetGainTableToInputRange()
        {
            int index = -1;
            double[] gainArray = AdmxAcquistion.GainTable;

            // Remembers the selection's position before the list is cleared. On the constructor's
            // call the list is empty and the selection is null, so index stays -1 and no selection
            // is made here.
            if (InputRanges.IndexOf(SelectedInputRange) != -1)
            {
                index = InputRanges.IndexOf(SelectedInputRange);
            }
            InputRanges.Clear();
            foreach (var gain in gainArray)
            {
                InputRanges.Add(gain.ToString());
            }

            if (InputRanges.Any() && index >= 0)
            {
                // If the new table is shorter than the remembered position, this throws
                // ArgumentOutOfRangeException, which the indexer's SelectedMagnitudeUnit case
                // turns into error text.
                SelectedInputRange = InputRanges[index];
            }
        }

        /// <summary>
        /// Refills DataRateUnits with the integer values of the rate enum that matches the selected
        /// filter. It keeps the previous rate when the new list still offers it, and otherwise
        /// falls back to 256. For a filter with no branch here, the list stays empty and the
        /// selection is left unchanged. Exceptions are caught and discarded.
        /// </summary>
        private void SetDataRate()
        {
            try
            {
                // Read before Clear so the previous choice can be compared with the rebuilt list.
                string selectedRate = SelectedDataRate;
                DataRateUnits.Clear();

                if (SelectedFilterType == Admx1001.Filter.Wideband)
                {
                    foreach(var item in Enum.GetValues(typeof(WideBandDataRate)))
                    {
                        DataRateUnits.Add(((int)item).ToString());
                    }
                    if (!DataRateUnits.Contains(selectedRate))
                    {
                        SelectedDataRate = 256.ToString();
                    }
                    else
                    {
                        SelectedDataRate = selectedRate;
                    }
                }

                else if (SelectedFilterType == Admx1001.Filter.Sinc3)
                {
                    foreach(var item in Enum.GetValues(typeof(Sinc3DataRate)))
                    {
                        DataRateUnits.Add(((int)item).ToString());
                    }
                    if (!DataRateUnits.Contains(selectedRate))
                    {
                        SelectedDataRate = 256.ToString();
                    }
                    else
                    {
                        SelectedDataRate = selectedRate;
                    }
                }

                else if (SelectedFilterType == Admx1001.Filter.Sinc5)
                {
                    foreach (var item in Enum.GetValues(typeof(Sinc5DataRate)))
                    {
                        DataRateUnits.Add(((int)item).ToString());
                    }
                    if (!DataRateUnits.Contains(selectedRate))
                    {
                        SelectedDataRate = 256.ToString();
                    }
                    else
                    {
                        SelectedDataRate = selectedRate;
                    }
                }
            }
            catch(Exception e)
            {

            }
        }

        /// <summary>
        /// Posted through the application dispatcher because Start and Stop call this from worker
        /// threads; InvalidateRequerySuggested makes command sources check CanExecute again.
        /// </summary>
        private void RaiseCommandRequerySuggested()
        {
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(CommandManager.InvalidateRequerySuggested));
        }
        #endregion

        #region Initializer and Controller
        public AnalogInputControlViewModel()
        {
            // Every setting below is read from this object, so the view opens on the device's
            // current configuration.
            AdmxAcquistion = Admx1001Model.AdmxModel().acquisition;

            MagnitudeUnits = new ObservableCollection<Admx1001.MagnitudeUnit>();
            MagnitudeUnits.Clear();
            foreach (var unit in Enum.GetValues(typeof(MagnitudeUnit)))
            {
                MagnitudeUnits.Add((MagnitudeUnit)unit);
            }
            SelectedMagnitudeUnit = AdmxAcquistion.GainMagnitudeUnit;

            InputRanges = new ObservableCollection<string>();
            // InputRanges is empty at this point, so this call only fills it; the selection comes
            // from GainMode on the next lines.
            SetGainTableToInputRange();
            // GainMode is used as an index into the gain table. A GainMode of 2 selects the third
            // entry, and the indexer's SelectedInputRange case writes the position back in the
            // same way.
            int gain = Convert.ToInt32(AdmxAcquistion.GainMode);
            SelectedInputRange = InputRanges[gain];

            FilterTypes = new ObservableCollection<Admx1001.Filter>();
            FilterTypes.Clear();
            foreach(Admx1001.Filter filter in Enum.GetValues(typeof(Admx1001.Filter)))
            {
                FilterTypes.Add(filter);
            }
            // SelectedFilterType must be set before SetDataRate, because the filter decides which
            // rate list is loaded.
            SelectedFilterType = AdmxAcquistion.DigitalFilter;

            DataRateUnits = new ObservableCollection<string>();
            SetDataRate();

            AcquisitionLength = AdmxAcquistion.Samples.ToString();
            AcquisitionDelay = AdmxAcquistion.AcquisitionDelay.ToString();
            IsContinuousAcquisition = AdmxAcquistion.ContinuousAcquisition;
            IsTriggeredAcquisition =AdmxAcquistion.TriggeredAcquisition;
            StartbuttonText = "START";
            AcquisitioninputPanelEnable = true;
            startbuttonState = true;

            PopulateToolTipInfo();

            //Connect and Disconnect Event
            Admx1001Model.AdmxModel().Sdp.DeviceConnected += new EventHandler<Admx1001.Sdp.ConnectionEventArgs>(Sdp_DeviceConnected);

            //The polling starts
            SpectralMeasurement = Admx1001Model.SpectrumModel();
            // SpectralMeasurement is assigned just above, before the loop begins reading frames.
            StartPolling();
            // Attached after polling has begun; until this line runs, OnSamplesGenerated finds no
            // subscriber and any frame read is not forwarded.
            SamplesGenerated += new EventHandler<SamplingEventArgs>(updatePlottingPoints);
        }
        #endregion

        #region ToolTip
        private void PopulateToolTipInfo()
        {
            InputrangeToolTip = "The maximum input range of the acquisition channel.\n" +
                                "Lower range corresponds to higher resolution.\n" +
                                "If the input exceeds the range the signal will saturate.";
            MagnitudeunitToolTip = "The magnitude unit of the ADC input range";
            FilterToolTip = "The acquisition filter to be applied to the input signal";
            DatarateToolTip = "The acquisition data rate in KSPS";
            AcqlengthToolTip = "The number of samples to acquire in one frame of acquisition \nRange – [ 1, 65535]";
            AcqdelayToolTip = "The delay before starting acquisition.\nRange – [0, 1000000]";
            StartStopToolTip = "Starts/Stops Acquisition";
            ContinousacqToolTip = "Continuously acquires frames of acquisitions until stop button is clicked";
            TriggeracqToolTip = "Triggers acquisition from the first positive zero crossing \n" +
                                "If triggered acquisition is not possible, normal acquisition is done";
        }
        #endregion

        #region Eventhandlers
        /// <summary>
        /// Handles three cases. When Admx1001.Sdp.IsSdpS is true, the start command is disabled
        /// whatever the event reports. On connect, the command and the panel are enabled. On
        /// disconnect, a running acquisition is stopped, and otherwise the command is disabled.
        /// Stop then leaves the command disabled because IsDeviceConnected is already false.
        /// </summary>
        private void Sdp_DeviceConnected(object sender, Admx1001.Sdp.ConnectionEventArgs e)
        {
            if (Admx1001.Sdp.IsSdpS)
            {
                IsDeviceConnected = false;
                this.startbuttonState = false;
            }
            else if (e.isConnected)
            {
                IsDeviceConnected = true;
                this.startbuttonState = true;
                this.AcquisitioninputPanelEnable = true;
            }
            else
            {
                IsDeviceConnected = false;
                // The caption doubles as the running flag: STOP means an acquisition was started.
                if (StartbuttonText == "STOP")
                {
                    Stop();
                }
                else
                {
                    this.startbuttonState = false;
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged and IDataErrorInfo Implementation

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        ICommand _startCommand;
        public ICommand StartCommand
        {
            get
            {
                if (_startCommand == null)
                {
                    _startCommand = new RelayCommands(param => this.StartExecute(param), param =>this.CanStartExecute(param));
                }
                return _startCommand;
            }
        }
        /// <summary>
        /// Chooses between start and stop from the caption, so the caption must be exactly START or
        /// STOP; any other text makes the command do nothing.
        /// </summary>
        private void StartExecute(object parameter)
        {
            if (StartbuttonText == "START")
            {
                Start();
            }
            else if (StartbuttonText == "STOP")
            {
                Stop();
            }
        }
        /// <summary>
        /// Enabled exactly when startbuttonState is true.
        /// </summary>
        private bool CanStartExecute(object parameter)
        {
            if (startbuttonState == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// There is no object-level error; only per-property errors from the indexer are reported.
        /// </summary>
        public string Error
        {
            get
            {
                return string.Empty;
            }
            
        }

        /// <summary>
        /// Each listed property name causes that property's current value to be written to the
        /// acquisition object. An exception message, prefixed with the property name, becomes the
        /// error text, and an empty string means the write succeeded. Names that are not listed
        /// return an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = string.Empty;
                switch (columnName)
                {
                    case "SelectedMagnitudeUnit":
                        try
                        {
                            AdmxAcquistion.GainMagnitudeUnit = SelectedMagnitudeUnit;
                            // A new unit yields a new gain table, so the range list is rebuilt
                            // while keeping the selection's position.
                            SetGainTableToInputRange();
                        }
                        catch (Exception e)
                        {
                            result = "SelectedMagnitudeUnit " + e.Message;
                        }
                        break;
                    case "SelectedInputRange":
                        try
                        {
                            // The position in the list is the gain mode. A value missing from the
                            // list gives -1, and Convert.ToUInt32(-1) throws OverflowException,
                            // which is reported as the error.
                            int index = InputRanges.IndexOf(SelectedInputRange);
                            AdmxAcquistion.GainMode = Convert.ToUInt32(index);
                        }
                        catch (Exception e)
                        {
                            result = "SelectedInputRange " + e.Message;
                        }
                        break;
                    case "SelectedFilterType":
                        try
                        {
                            AdmxAcquistion.DigitalFilter = SelectedFilterType;
                            // Each filter offers different rates, so the rate list is rebuilt
                            // after the new filter is written.
                            SetDataRate();
                        }
                        catch (Exception e)
                        {
                            result = "SelectedFilterType " + e.Message;
                        }
                        break;
                    case "SelectedDataRate":
                        try
                        {
                            // When the rate is null, nothing is written and no error is returned.
                            if (SelectedDataRate != null)
                            {
                                // int.Parse throws on non-numeric text. The enum cast does not
                                // check that the number is a defined member, so it is passed on as
                                // is.
                                int rate = int.Parse(SelectedDataRate);
                                if (SelectedFilterType == Admx1001.Filter.Sinc3)
                                {
                                    AdmxAcquistion.Sinc3Rate = (Sinc3DataRate)rate;
                                }
                                else if (SelectedFilterType == Admx1001.Filter.Sinc5)
                                {
                                    AdmxAcquistion.Sinc5Rate = (Sinc5DataRate)rate;
                                }
                                else if (SelectedFilterType == Admx1001.Filter.Wideband)
                                {
                                    AdmxAcquistion.WideBandRate = (WideBandDataRate)rate;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            result = "SelectedDataRate " + e.Message;
                        }

                        break;

                    case "AcquisitionDelay":
                        try
                        {
                            // int.Parse throws on null, empty or non-numeric text, and that
                            // message becomes the error.
                            AdmxAcquistion.AcquisitionDelay = int.Parse(AcquisitionDelay);
                        }
                        catch (Exception e)
                        {
                            result = "AcquisitionDelay " + e.Message;
                        }
                        break;

                    case "IsTriggeredAcquisition":
                        try
                        {
                            AdmxAcquistion.TriggeredAcquisition = IsTriggeredAcquisition;
                        }
                        catch (Exception e)
                        {
                            result = "IsTriggeredAcqusition " + e.Message;
                        }
                        break;

                    case "IsContinuousAcquisition":
                        try
                        {
                            AdmxAcquistion.ContinuousAcquisition = IsContinuousAcquisition;
                        }
                        catch (Exception e)
                        {
                            result = "IsContinuousAcqusition " + e.Message;
                        }
                        break;

                    case "AcquisitionLength":
                        try
                        {
                            // Convert.ToUInt32 returns 0 for null, throws FormatException for
                            // non-numeric text and throws OverflowException for negative or
                            // too-large values.
                            AdmxAcquistion.Samples = Convert.ToUInt32(AcquisitionLength);
                        }
                        catch (Exception e)
                        {
                            result = "AcquisitionLength " + e.Message;
                        }
                        break;

                }

                return result;
            }
        }
        #endregion
    }
}
