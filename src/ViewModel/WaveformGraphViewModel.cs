/*
 * Plots the captured time-domain waveform of a Spectrum into a static chart collection. Each
 * processSamplesCompleted queues a clear and then an append of the timing and sample arrays on the
 * dispatcher captured at construction. Selecting a range type raises the static AxisRangeChanged
 * event, with axisRange true for any value containing "Fixed". The nested args type and the event
 * are separate from those in SpectrumGraphViewModel, so a listener must subscribe to each one it
 * needs.
 */
using Admx1001.Acquisition;
using NationalInstruments.Controls;
using Admx1001;
using System.ComponentModel;
using System.Windows;
using System.Collections.ObjectModel;

namespace Admx1001GUI.ViewModel
{
    class WaveformGraphViewModel : INotifyPropertyChanged
    {
        Admx1001.Acquisition.Acquisition AdmxAcquistion;
        private Measurement.Spectrum SpectralMeasurement;
        private readonly System.Windows.Threading.Dispatcher dispatcher;
        /// <summary>
        /// These delegates are bound to the Data instance present at construction. Replacing Data
        /// later leaves them writing to the old collection.
        /// </summary>
        private readonly System.Action<double[], double[]> append;
        private readonly System.Action clear;
        private string _selectedRangeType;
        private AxisRangeChangedArgs axisRangeArgs;


        /// <summary>
        /// Each view model reuses one instance for every raise and overwrites axisRange each time.
        /// </summary>
        public class AxisRangeChangedArgs : System.EventArgs
        {
            public bool axisRange;
            public AxisRangeChangedArgs()
            {
                this.axisRange = true;
            }
        }
        /// <summary>
        /// Plots each pass of the shared spectrum model into the static Data collection, through
        /// the dispatcher of the thread that creates this view model.
        /// </summary>
        public WaveformGraphViewModel()
        {
            AdmxAcquistion = Admx1001Model.AdmxModel().acquisition;
            SpectralMeasurement = Admx1001Model.SpectrumModel();
            dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            append = new System.Action<double[], double[]>(Data.Append);
            clear = new System.Action(Data.Clear);
            axisRangeArgs = new AxisRangeChangedArgs();
            RangeTypes = new ObservableCollection<string>() { "Auto Range", "Fixed Range" };
            SpectralMeasurement.processSamplesCompleted += SpectralMeasurement_processSamplesCompleted;
        }
        public ObservableCollection<string> RangeTypes { get; set; }
        /// <summary>
        /// A null value throws from Contains. PropertyChanged fires whether or not any
        /// AxisRangeChanged listener exists.
        /// </summary>
        public string SelectedRangeType
        {
            get
            {
                return _selectedRangeType;
            }
            set
            {
                _selectedRangeType = value;
                if(_selectedRangeType.Contains("Fixed"))
                {
                    if (AxisRangeChanged != null)
                    {
                        axisRangeArgs.axisRange = true;
                        AxisRangeChanged(this, axisRangeArgs);
                    }
                }
                else
                {
                    if (AxisRangeChanged != null)
                    {
                        axisRangeArgs.axisRange = false;
                        AxisRangeChanged(this, axisRangeArgs);
                    }
                }
                NotifyPropertyChanged("SelectedRangeType");
            }
        }

        /// <summary>
        /// Static, so all instances of this class and the bound chart share one collection.
        /// </summary>
        static private ChartCollection<double,double> waveform = new ChartCollection<double,double>(1024);
        static public ChartCollection<double,double> Data
        {
            get
            {
                return waveform;
            }
            set
            {
                waveform = value;
            }
        }
        private void SpectralMeasurement_processSamplesCompleted(object sender, System.EventArgs e)
        {
            // BeginInvoke calls at the same priority run in queue order, so the chart is emptied
            // before the new timing and sample arrays are appended. The array references are taken
            // at queue time.
            dispatcher.BeginInvoke(clear);
            dispatcher.BeginInvoke(append, SpectralMeasurement.CapturedWaveformTiming,SpectralMeasurement.CapturedWaveform);
        }

        static public event System.EventHandler<AxisRangeChangedArgs> AxisRangeChanged;
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }


}
