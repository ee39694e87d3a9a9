/*
 * Plots the magnitude spectrum of a Spectrum into a static chart collection and exposes the axis
 * label, the log-scale flag and the range mode to the view. On every processSamplesCompleted, the
 * handler first mirrors IsLogScale into ScaleValue. It then queues a clear followed by an append
 * of the frequency and magnitude arrays on the dispatcher captured at construction, and finally
 * updates MagnitudeText with the display unit. Choosing a range type raises the static
 * AxisRangeChanged event, with axisRange true for fixed and false otherwise.
 */
using System;
using System.Linq;
using System.ComponentModel;
using Admx1001.Acquisition;
using NationalInstruments.Controls;
using System.Windows.Controls;
using Admx1001;
using System.Collections.ObjectModel;
using Measurement;

namespace Admx1001GUI.ViewModel
{
    class SpectrumGraphViewModel : INotifyPropertyChanged
    {
        Admx1001.Acquisition.Acquisition AdmxAcquistion;
        Spectrum SpectralMeasurement;
        private readonly System.Windows.Threading.Dispatcher dispatcher;
        /// <summary>
        /// append and clear stay bound to the collection that Data held when the constructor ran.
        /// Assigning Data afterwards does not redirect them.
        /// </summary>
        private readonly Action<double[], double[]> append;
        private readonly Action clear;
        private string _selectedRangeType;
        private string magnitudeText;
        private bool scaleValue;
        private AxisRangeChangedArgs axisRangeArgs;



        /// <summary>
        /// A single instance per view model is reused for every raise, with axisRange overwritten
        /// each time, so a listener that keeps the args will later see newer values.
        /// </summary>
        public class AxisRangeChangedArgs : EventArgs
        {
            public bool axisRange;

            public AxisRangeChangedArgs()
            {
                this.axisRange = true;
            }
        }

        void SpectralMeasurement_processSamplesCompleted(object sender, EventArgs e)
        {
            // ScaleValue and MagnitudeText are set on the thread that raises the event, not
            // through the dispatcher.
            if(SpectralMeasurement.IsLogScale)
            {
                ScaleValue = true;
            }
            else
            {
                ScaleValue = false;
            }
            // Both calls go to the same dispatcher at the same default priority, so the clear runs
            // before the append and the old points are gone when the new arrays land. The two
            // array references are read now, at queue time, not when the append executes.
            dispatcher.BeginInvoke(this.clear);
            dispatcher.BeginInvoke(append, SpectralMeasurement.SpectralWaveformFrequency, SpectralMeasurement.SpectralWaveform);
            MagnitudeText = string.Format("Magnitude ( {0} )",SpectralMeasurement.DisplayUnit);
        }
        /// <summary>
        /// Plots each pass of the shared spectrum model into the static Data collection, through
        /// the dispatcher of the thread that creates this view model.
        /// </summary>
        public SpectrumGraphViewModel()
        {
            AdmxAcquistion = Admx1001Model.AdmxModel().acquisition;
            SpectralMeasurement = Admx1001Model.SpectrumModel();
            dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            append = new Action<double[], double[]>(Data.Append);
            clear = new Action(Data.Clear);
            axisRangeArgs = new AxisRangeChangedArgs();
            RangeTypes = new ObservableCollection<string>() { "Auto Range", "Fixed Range" };
            SpectralMeasurement.processSamplesCompleted += SpectralMeasurement_processSamplesCompleted;
        }
        public ObservableCollection<string> RangeTypes { get; set; }
        /// <summary>
        /// Any value containing "Fixed" sends axisRange true, and every other value, including
        /// "Auto Range", sends false. A null value throws from Contains. PropertyChanged fires even
        /// when no listener is attached to AxisRangeChanged.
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
                if (_selectedRangeType.Contains("Fixed"))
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
        /// Static, so every SpectrumGraphViewModel instance and the chart bound to Data share one
        /// collection.
        /// </summary>
        static private ChartCollection<double, double> spectral = new ChartCollection<double, double>(1024);
        static public ChartCollection<double, double> Data
        {
            get
            {
                return spectral;
            }
            set
            {
                spectral = value;
            }
        }
        /// <summary>
        /// Also static: a raise from any instance reaches every subscriber, and the class keeps
        /// each attached handler's target alive.
        /// </summary>
        static public event EventHandler<AxisRangeChangedArgs> AxisRangeChanged;
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public string MagnitudeText
        {
            get
            {
                return magnitudeText;
            }
            set
            {
                magnitudeText = value;
                NotifyPropertyChanged("MagnitudeText");
            }
        }
        public bool ScaleValue
        {
            get
            {
                return scaleValue;
            }
            set
            {
                scaleValue = value;
                NotifyPropertyChanged("ScaleValue");
            }
        }

    }

    
}
