/*
 * Shows time-domain statistics of a Spectrum (amplitude, minimum, maximum and mean) as rounded
 * text, and lets the user pick the amplitude unit. The constructor fills the unit list from the
 * MagUnit enum, reads the current values once and subscribes to processSamplesCompleted. After
 * that, every pass rewrites all four values through the notifying setters. The chosen unit reaches
 * the model only when binding validation queries the indexer for "SelectedAmplitudeUnit", which
 * also recomputes Amplitude immediately.
 */
using System;
using System.ComponentModel;
using Measurement;
using Admx1001;
using System.Collections.ObjectModel;

namespace Admx1001GUI.ViewModel
{
    class WaveformMeasurementsViewModel : INotifyPropertyChanged, IDataErrorInfo
    {
        Spectrum SpectralMeasurement;

        string maxValue;
        string minValue;
        string averageValue;
        string amplitude;
        /// <summary>
        /// Not read from the model in the constructor, so it holds default(MagUnit) until the view
        /// assigns it.
        /// </summary>
        Measurement.MagUnit _selectedAmplitudeUnit;

        string amplitudeToolTip;
        string maxvalueToolTip;
        string minvalueToolTip;
        string avgvalueToolTip;
        string magnitudeunitToolTip;

        public WaveformMeasurementsViewModel()
        {
            SpectralMeasurement = Admx1001Model.SpectrumModel();
            AmplitudeUnits = new ObservableCollection<Measurement.MagUnit>();
            AmplitudeUnits.Clear();
            foreach (Measurement.MagUnit unit in Enum.GetValues(typeof(Measurement.MagUnit)))
            {
                this.AmplitudeUnits.Add(unit);
            }

            // Reading before subscribing shows the values the Spectrum already holds, instead of
            // blanks until its next pass.
            PopulateWaveformMeasurements();
            SpectralMeasurement.processSamplesCompleted += SpectralMeasurement_processSamplesCompleted;

            PopulateTooltipInfo();
        }




        public string MaxValue
        {
          get
            {
                return maxValue;
            }
            set
            {
                maxValue = value;
                NotifyPropertyChanged("MaxValue");
            }
        }

        public string MinValue
        {
            get
            {
                return minValue;
            }
            set
            {
                minValue = value;
                NotifyPropertyChanged("MinValue");
            }
        }
        public string AverageValue
        {
            get
            {
                return averageValue;
            }
            set
            {
                averageValue = value;
                NotifyPropertyChanged("AverageValue");
            }
        }
        public string Amplitude
        {
            get
            {
                return amplitude;
            }
            set
            {
                amplitude = value;
                NotifyPropertyChanged("Amplitude");
            }
        }

        public ObservableCollection<Measurement.MagUnit> AmplitudeUnits { get; set; }
        public Measurement.MagUnit SelectedAmplitudeUnit
        {
            get
            {
                return _selectedAmplitudeUnit;
            }
            set
            {
                _selectedAmplitudeUnit = value;
                NotifyPropertyChanged("SelectedAmplitudeUnit");
            }

        }

        /// <summary>
        /// Assigned only by PopulateTooltipInfo during construction, so these setters raise no
        /// notification.
        /// </summary>
        public string AmplitudeToolTip
        {
            get
            {
                return amplitudeToolTip;
            }
            set
            {
                amplitudeToolTip = value;
            }
        }
        public string MaxvalueToolTip
        {
            get
            {
                return maxvalueToolTip;
            }
            set
            {
                maxvalueToolTip = value;
            }
        }
        public string MinvalueToolTip
        {
            get
            {
                return minvalueToolTip;
            }
            set
            {
                minvalueToolTip = value;
            }
        }
        public string AvgvalueToolTip
        {
            get
            {
                return avgvalueToolTip;
            }
            set
            {
                avgvalueToolTip = value;
            }
        }
        public string MagnitudeunitToolTip
        {
            get
            {
                return magnitudeunitToolTip;
            }
            set
            {
                magnitudeunitToolTip = value;
            }
        }
        /// <summary>
        /// Rounds to five decimals with midpoint-to-even rounding and formats in the current
        /// culture. When called from the event handler, it runs on the thread that raises
        /// processSamplesCompleted.
        /// </summary>
        private void PopulateWaveformMeasurements()
        {
            Amplitude = Math.Round(SpectralMeasurement.Amplitude, 5).ToString();
            MinValue = Math.Round(SpectralMeasurement.MinValue, 5).ToString();
            MaxValue = Math.Round(SpectralMeasurement.MaxValue, 5).ToString();
            AverageValue = Math.Round(SpectralMeasurement.AvgValue, 5).ToString();
        }
        private void SpectralMeasurement_processSamplesCompleted(object sender, EventArgs e)
        {
            PopulateWaveformMeasurements();
        }

        private void PopulateTooltipInfo()
        {
            AmplitudeToolTip = "The VRMS value of the acquired signal.\nChanges in Amplitude units, scales the signal accordingly";
            MagnitudeunitToolTip = "The magnitude unit of the amplitude value";
            MaxvalueToolTip = "Maximum value amongst the acquired samples";
            MinvalueToolTip = "Minimum Value amongst the acquired samples";
            AvgvalueToolTip = "Mean of all the acquired samples";
        }
        #region IDataErrorInfo
        /// <summary>
        /// An empty string means valid, and any other column name falls to the default branch and
        /// reports nothing. If the model throws, the error text becomes "SelectedAmplitudeUnit"
        /// plus the exception message, and the previous Amplitude text stays in place.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string errorMessage = string.Empty;

                switch (columnName)
                {
                    case "SelectedAmplitudeUnit":
                        try
                        {
                            // Amplitude is read after the unit is assigned, so it reflects
                            // whatever the model computes for the new unit. It is rounded to six
                            // decimals here but to five in PopulateWaveformMeasurements, so the
                            // shown digits can change after the next pass. Setting Amplitude
                            // raises PropertyChanged, which can make an Amplitude binding query
                            // the indexer again; that query hits the default branch.
                            SpectralMeasurement.AmplitudeUnit = SelectedAmplitudeUnit;
                            Amplitude = Math.Round(SpectralMeasurement.Amplitude,6).ToString();
                        }
                        catch (Exception e)
                        {
                            errorMessage = "SelectedAmplitudeUnit " + e.Message;
                        }
                        break;
                    default:
                        break;
                }
                return errorMessage;
            }
        }

        /// <summary>
        /// No object-level error is ever reported.
        /// </summary>
        public string Error
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion

        #region INotifyPropertyChanged Interface

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

    }

}
