using System;
using System.ComponentModel;

namespace Admx1001GUI
{
    /// <summary>
    /// One bindable profile row whose five properties each raise PropertyChanged with their own
    /// name when set, so WPF bindings refresh; the waveform type, magnitude and frequency are held
    /// as text and the cycle count as an int.
    /// </summary>
    public class Profiles : INotifyPropertyChanged
    {
        private int _index;
        private string _waveformType;
        private string _magnitude;
        private string _frequency;
        private int _cycles;


        public int Index
        {
            get { return _index; }
            // Raises the event on every assignment, even when the new value equals the old one.
            set
            {
                _index = value;
                NotifyPropertyChanged("Index");
            }
        }
        public string WaveformType
        {
            get { return _waveformType; }
            set
            {
                _waveformType = value;
                NotifyPropertyChanged("WaveformType");
            }
        }

        public string Magnitude
        {
            get { return _magnitude; }
            set
            {
                _magnitude = value;
                NotifyPropertyChanged("Magnitude");
            }
        }

        public string Frequency
        {
            get { return _frequency; }
            set
            {
                _frequency = value;
                NotifyPropertyChanged("Frequency");
            }
        }
        public int Cycles
        {
            get { return _cycles; }
            set
            {
                _cycles = value;
                NotifyPropertyChanged("Cycles");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is null while nothing is subscribed, so the check avoids invoking a null
        /// delegate. The name passed in must match the property name exactly, or bound controls
        /// will not refresh.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
