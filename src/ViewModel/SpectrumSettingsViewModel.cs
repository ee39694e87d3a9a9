/*
 * Edits the spectrum settings of a Spectrum: magnitude unit, window type, averaging count and log
 * frequency scale. The constructor fills the choice lists from the MagUnit and WindowType enums
 * and copies the current settings from the model. Edited values reach the model only through the
 * IDataErrorInfo indexer. When a binding validates a property, the indexer writes it into the
 * Spectrum and turns any exception into the returned error text. Outside continuous acquisition,
 * and once sample data exists, it also reprocesses the held samples. The setters themselves only
 * store the value and notify.
 */
using System;
using System.Linq;
using System.ComponentModel;
using Measurement;
using Admx1001;
using System.Collections.ObjectModel;

namespace Admx1001GUI.ViewModel
{
    class SpectrumSettingsViewModel : INotifyPropertyChanged, IDataErrorInfo
    {
        Spectrum SpectralMeasurement;
        Measurement.MagUnit _selectedMagnitudeUnit;
        Measurement.WindowType _selectedWindowType;
        string samplesToAverage;
        bool isLogScale;
        string magnitudeunitToolTip;
        string windowToolTip;
        string sampleavgToolTip;
        string logfrequencyToolTip;

        /// <summary>
        /// The selected values are assigned before anything can subscribe to PropertyChanged, so
        /// nothing is validated or written back to the model during construction.
        /// </summary>
        public SpectrumSettingsViewModel()
        {
            SpectralMeasurement = Admx1001Model.SpectrumModel();
            MagnitudeUnits = new ObservableCollection<Measurement.MagUnit>();
            MagnitudeUnits.Clear();
            // Every enum value is offered, in the order Enum.GetValues returns them, which is
            // sorted by their underlying values.
            foreach (Measurement.MagUnit unit in Enum.GetValues(typeof(Measurement.MagUnit)))
            {
                this.MagnitudeUnits.Add(unit);
            }
            SelectedMagnitudeUnit = this.SpectralMeasurement.DisplayUnit;

            WindowTypes = new ObservableCollection<Measurement.WindowType>();
            WindowTypes.Clear();
            foreach (Measurement.WindowType windowType in Enum.GetValues(typeof(Measurement.WindowType)))
            {
                this.WindowTypes.Add(windowType);
            }
            SelectedWindowType = this.SpectralMeasurement.WindowingType;
            IsLogScale = this.SpectralMeasurement.IsLogScale;
            // Kept as text so the view can hold any input. Conversion and the rejection of
            // negative or non-numeric text happen in the indexer.
            SamplesToAverage = this.SpectralMeasurement.Average.ToString();

            PopulateTooltipInfo();
        }

        public ObservableCollection<Measurement.MagUnit> MagnitudeUnits { get; set; }
        public ObservableCollection<Measurement.WindowType> WindowTypes { get; set; }
        /// <summary>
        /// The setter does not touch the Spectrum. The new unit is applied only when validation
        /// queries the indexer for "SelectedMagnitudeUnit"; window type, average count and log
        /// scale follow the same path.
        /// </summary>
        public Measurement.MagUnit SelectedMagnitudeUnit
        {
            get
            {
                return _selectedMagnitudeUnit;
            }
            set
            {
                _selectedMagnitudeUnit = value;
                NotifyPropertyChanged("SelectedMagnitudeUnit");
            }

        }
        public Measurement.WindowType SelectedWindowType
        {
            get
            {
                return _selectedWindowType;
            }
            set
            {
                _selectedWindowType = value;
                NotifyPropertyChanged("SelectedWindowType");
            }

        }
        public string SamplesToAverage
        {
            get
            {
                return samplesToAverage;
            }
            set
            {
                samplesToAverage = value;
                NotifyPropertyChanged("SamplesToAverage");

            }
        }
        public bool IsLogScale
        {
            get
            {
                return isLogScale;
            }
            set
            {
                isLogScale = value;
                NotifyPropertyChanged("IsLogScale");
            }
        }

        /// <summary>
        /// Assigned only by PopulateTooltipInfo during construction, so these setters need no
        /// notification.
        /// </summary>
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
        public string WindowToolTip
        {
            get
            {
                return windowToolTip;
            }
            set
            {
                windowToolTip = value;
            }
        }
        public string SampleavgToolTip
        {
            get
            {
                return sampleavgToolTip;
            }
            set
            {
                sampleavgToolTip = value;
            }
        }
        public string LogfrequencyToolTip
        {
            get
            {
                return logfrequencyToolTip;
            }
            set
            {
                logfrequencyToolTip = value;
            }
        }

        void PopulateTooltipInfo()
        {
            MagnitudeunitToolTip = "The magnitude unit of the plotted spectrum";
            WindowToolTip = "The type of windowing used before generating the spectrum";
            SampleavgToolTip = "The number of frames whose spectra are averaged";
            LogfrequencyToolTip = "Converts the frequency scale from linear to logarithmic";
        }




        /// <summary>
        /// Queried by data-binding validation with the bound property's name. Each known name
        /// pushes that value into the Spectrum inside a try/catch. The exception message, prefixed
        /// with the property name, becomes the validation error, and an empty string means valid.
        /// The view model keeps the edited value even when the model rejects it. An unknown name
        /// pushes nothing but still reaches the reprocess step below.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string errorMessage = string.Empty;
                switch (columnName)
                {
                    case "SelectedMagnitudeUnit":
                        try
                        {
                            SpectralMeasurement.DisplayUnit = SelectedMagnitudeUnit;
                        }
                        catch (Exception e)
                        {
                            errorMessage = "SelectedMagnitudeUnit " + e.Message;
                        }
                        break;
                    case "SelectedWindowType":
                        try
                        {
                            SpectralMeasurement.WindowingType = SelectedWindowType;
                        }
                        catch (Exception e)
                        {
                            errorMessage = "SelectedWindowType " + e.Message;
                        }
                        break;
                    case "SamplesToAverage":
                        try
                        {
                            // Convert.ToUInt32 throws FormatException for text such as "abc" or
                            // "", and OverflowException for "-1" or anything above 4294967295. A
                            // null string converts to 0, which is then passed to the model.
                            SpectralMeasurement.Average = Convert.ToUInt32(SamplesToAverage);
                        }
                        catch (Exception e)
                        {
                            errorMessage = "SamplesToAverage " + e.Message;
                        }
                        break;
                    case "IsLogScale":
                        try
                        {
                            SpectralMeasurement.IsLogScale = IsLogScale;
                        }
                        catch (Exception e)
                        {
                            errorMessage = "IsLogScale " + e.Message;
                        }
                        break;
                }
                // Runs after every query, whatever the column name and whether or not the model
                // accepted the value, so one edit can reprocess once per validated property. It is
                // skipped while acquisition is continuous, and also while SampleData is null.
                if (SpectralMeasurement.SampleData != null && !Admx1001Model.AdmxModel().acquisition.ContinuousAcquisition)
                {
                    SpectralMeasurement.ProcessSamples(false);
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
