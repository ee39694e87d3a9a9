/*
 * Shows the spectral results of a Spectrum as rounded text for binding. The constructor reads the
 * current SNR, THD, THD+N and fundamental frequency once, then subscribes to
 * processSamplesCompleted, so every finished pass rewrites them through the notifying setters. The
 * frequency goes through ToEngineeringNotation, and the three ratios are rounded to four decimals.
 * Tooltip texts are fixed at construction, and the IDataErrorInfo members never report an error.
 */
using System;
using System.ComponentModel;
using Measurement;
using Admx1001;

namespace Admx1001GUI.ViewModel
{
    class SpectralMeasurementsViewModel : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Source of all four readings. Attaching the handler in the constructor makes the Spectrum
        /// hold a reference to this view model for as long as the handler stays attached.
        /// </summary>
        Spectrum SpectralMeasurement;

        string fundamentalFrequency;
        string snr;
        string thd;
        string thdPlusN;

        string fundamentalFrequencyToolTip;
        string snrToolTip;
        string thdToolTip;
        string thdplusNToolTip;
        public SpectralMeasurementsViewModel()
        {

            SpectralMeasurement = Admx1001Model.SpectrumModel();
            // Populating before subscribing shows the values the Spectrum already holds, instead
            // of blank fields until its next processSamplesCompleted.
            PopulateSpectralMeasurements();
            SpectralMeasurement.processSamplesCompleted += SpectralMeasurement_processSamplesCompleted;

            PopulateTooltipInfo();
        }
        public string FundamentalFrequency
        {
            get
            {
                return fundamentalFrequency;
            }
            set
            {
                fundamentalFrequency = value;
                NotifyPropertyChanged("FundamentalFrequency");
            }
        }

        public string SNR
        {
            get
            {
                return snr;
            }
            set
            {
                snr = value;
                NotifyPropertyChanged("SNR");
            }
        }
        public string THD
        {
            get
            {
                return thd;
            }
            set
            {
                thd = value;
                NotifyPropertyChanged("THD");
            }
        }
        public string THDPlusN
        {
            get
            {
                return thdPlusN;
            }
            set
            {
                thdPlusN = value;
                NotifyPropertyChanged("THDPlusN");
            }
        }

        /// <summary>
        /// The tooltip setters raise no PropertyChanged. That is enough because PopulateTooltipInfo
        /// assigns them in the constructor, before any binding can read them.
        /// </summary>
        public string FundamentalFrequencyToolTip
        {
            get
            {
                return fundamentalFrequencyToolTip;
            }
            set
            {
                fundamentalFrequencyToolTip = value;
            }
        }

        public string SNRToolTip
        {
            get
            {
                return snrToolTip;
            }
            set
            {
                snrToolTip = value;
            }
        }
        public string THDToolTip
        {
            get
            {
                return thdToolTip;
            }
            set
            {
                thdToolTip = value;
            }
        }
        public string THDplusNToolTip
        {
            get
            {
                return thdplusNToolTip;
            }
            set
            {
                thdplusNToolTip = value;
            }
        }

        /// <summary>
        /// Math.Round uses midpoint-to-even rounding, and ToString formats with the current
        /// culture, so the decimal separator follows the user's locale. When called from the event
        /// handler, the setters raise PropertyChanged on whichever thread raises
        /// processSamplesCompleted.
        /// </summary>
        private void PopulateSpectralMeasurements()
        {
            SNR = Math.Round(SpectralMeasurement.SNR, 4).ToString();
            THD = Math.Round(SpectralMeasurement.THD, 4).ToString();
            THDPlusN = Math.Round(SpectralMeasurement.THDWithNoise, 4).ToString();
            FundamentalFrequency = ToEngineeringNotation(SpectralMeasurement.FundamentalFrequency);
        }

        /// <summary>
        /// Picks a unit suffix from the decade of |d|. If floor(log10|d|) is 0–2 there is no
        /// suffix, 3–5 divides by 1000 and adds "k", 6–8 gives "M" and 9–11 gives "G", each rounded
        /// to six decimals. Example: 1500 gives log10 ≈ 3.18, floor 3, so the result is "1.5k". For
        /// -2500000 the result is "-2.5M", because only the exponent uses the absolute value. Any
        /// |d| below 1, and NaN (whose comparison is false), returns "0". Values from 1e12 up, or
        /// infinity, return "OutOfBounds".
        /// </summary>
        string ToEngineeringNotation(double d)
        {
            // For d = 0 this is negative infinity, but it is only used inside the branch that
            // requires |d| >= 1.
            double degree = Math.Log10(Math.Abs(d));
            if (Math.Abs(d) >= 1.0)
            {
                switch (Math.Floor(degree))
                {
                    case 0:
                    case 1:
                    case 2:
                        return Math.Round(d,6).ToString();
                    case 3:
                    case 4:
                    case 5:
                        return Math.Round(d / 1000, 6).ToString() + "k";
                    case 6:
                    case 7:
                    case 8:
                        return Math.Round(d / 1000000,6).ToString() + "M";
                    case 9:
                    case 10:
                    case 11:
                        return Math.Round(d / 1000000000,6).ToString() + "G";
                    default:
                        return "OutOfBounds";
                }
            }
            else
            {
                return "0";
            }

        }
        /// <summary>
        /// Refreshes all four readings after each pass of the Spectrum, directly on the raising
        /// thread, with no dispatcher involved.
        /// </summary>
        private void SpectralMeasurement_processSamplesCompleted(object sender, EventArgs e)
        {
            PopulateSpectralMeasurements();
        }
        void PopulateTooltipInfo()
        {
            FundamentalFrequencyToolTip = "The fundamental frequency of the acquired signal.\nResolution is limited by the sampling rate";
            SNRToolTip = "The sound to noise ration of the acquired signal,\nconsidering the fundamental frequency as the expected signal.";
            THDplusNToolTip = "The Total harmonic distortion + noise of the acquired signal";
            THDToolTip = "Total harmonic distortion of the acquired signal";
        }
        /// <summary>
        /// Always returns an empty string, so bindings that validate against this view model never
        /// show an error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                return string.Empty;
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
