// Stand-in for the measurement board's library: the analog input of the simulated board. It sees
// a test tone whose frequency and peak amplitude come from the environment variables STUB_INPUT_HZ
// and STUB_INPUT_VPK (1000 Hz and 1 V when unset), with small 2nd and 3rd harmonics and a little
// noise.
using System;
using System.Globalization;
using System.Linq;

namespace Admx1001.Acquisition
{
    public class Acquisition
    {
        /// <summary>
        /// The input ranges in volts peak; GainTable gives them in GainMagnitudeUnit.
        /// </summary>
        private static readonly double[] rangesVpk = { 10, 3, 1, 0.3, 0.1 };
        /// <summary>
        /// Harmonic levels relative to the tone: the 2nd at -60 dBc, the 3rd at about -66 dBc.
        /// </summary>
        private static readonly double[] harmonicLevels = { 0, 0, 1e-3, 5e-4 };
        private const double noiseVrms = 1e-4;

        private readonly object sync = new object();
        private readonly Random random = new Random(1001);
        private readonly Sdp sdp;
        private bool running;
        private bool frameReady;

        private MagnitudeUnit gainMagnitudeUnit = MagnitudeUnit.Vpk;
        private uint gainMode = 1;
        private Filter digitalFilter = Filter.Wideband;
        private WideBandDataRate wideBandRate = WideBandDataRate.Rate256;
        private Sinc3DataRate sinc3Rate = Sinc3DataRate.Rate256;
        private Sinc5DataRate sinc5Rate = Sinc5DataRate.Rate256;
        private uint samples = 1024;
        private int acquisitionDelay;
        private bool continuousAcquisition;
        private bool triggeredAcquisition;

        internal Acquisition(Sdp sdp)
        {
            this.sdp = sdp;
            sdp.Acquisition = this;
        }

        #region Settings
        public MagnitudeUnit GainMagnitudeUnit
        {
            get { return gainMagnitudeUnit; }
            set { Write(ref gainMagnitudeUnit, value, Enum.IsDefined(typeof(MagnitudeUnit), value), "GainMagnitudeUnit", "a defined unit"); }
        }

        public uint GainMode
        {
            get { return gainMode; }
            set { Write(ref gainMode, value, value < rangesVpk.Length, "GainMode", "within [0, " + (rangesVpk.Length - 1) + "]"); }
        }

        public Filter DigitalFilter
        {
            get { return digitalFilter; }
            set { Write(ref digitalFilter, value, Enum.IsDefined(typeof(Filter), value), "DigitalFilter", "a defined filter"); }
        }

        public WideBandDataRate WideBandRate
        {
            get { return wideBandRate; }
            set { Write(ref wideBandRate, value, Enum.IsDefined(typeof(WideBandDataRate), value), "WideBandRate", "a defined rate"); }
        }

        public Sinc3DataRate Sinc3Rate
        {
            get { return sinc3Rate; }
            set { Write(ref sinc3Rate, value, Enum.IsDefined(typeof(Sinc3DataRate), value), "Sinc3Rate", "a defined rate"); }
        }

        public Sinc5DataRate Sinc5Rate
        {
            get { return sinc5Rate; }
            set { Write(ref sinc5Rate, value, Enum.IsDefined(typeof(Sinc5DataRate), value), "Sinc5Rate", "a defined rate"); }
        }

        public uint Samples
        {
            get { return samples; }
            set { Write(ref samples, value, value >= 1 && value <= 65535, "Samples", "within [1, 65535]"); }
        }

        public int AcquisitionDelay
        {
            get { return acquisitionDelay; }
            set { Write(ref acquisitionDelay, value, value >= 0 && value <= 1000000, "AcquisitionDelay", "within [0, 1000000]"); }
        }

        public bool ContinuousAcquisition
        {
            get { return continuousAcquisition; }
            set { Write(ref continuousAcquisition, value, true, "ContinuousAcquisition", null); }
        }

        public bool TriggeredAcquisition
        {
            get { return triggeredAcquisition; }
            set { Write(ref triggeredAcquisition, value, true, "TriggeredAcquisition", null); }
        }

        /// <summary>
        /// The input ranges in the current GainMagnitudeUnit, in the order of GainMode.
        /// </summary>
        public double[] GainTable
        {
            get { return rangesVpk.Select(FromVoltsPeak).ToArray(); }
        }

        /// <summary>
        /// The selected filter's rate in samples per second.
        /// </summary>
        public double SamplingDataRate
        {
            get
            {
                int kSps = digitalFilter == Filter.Sinc3 ? (int)sinc3Rate : digitalFilter == Filter.Sinc5 ? (int)sinc5Rate : (int)wideBandRate;
                return kSps * 1000.0;
            }
        }

        /// <summary>
        /// Keeps a valid value and logs it as an acquisition command; logs a rejected one as an
        /// error and throws.
        /// </summary>
        private void Write<T>(ref T field, T value, bool valid, string name, string requirement)
        {
            if (!valid)
            {
                string message = string.Format("{0} must be {1}, not {2}", name, requirement, value);
                Log.Add(MessageType.errorMessageType, message);
                throw new ArgumentOutOfRangeException(name, message);
            }
            field = value;
            Log.Add(MessageType.acquisitionCommandMessageType, string.Format("{0} = {1}", name, value));
        }

        private double FromVoltsPeak(double vpk)
        {
            switch (gainMagnitudeUnit)
            {
                case MagnitudeUnit.Vrms:
                    return vpk / Math.Sqrt(2);
                case MagnitudeUnit.Vpp:
                    return 2 * vpk;
                case MagnitudeUnit.dBV:
                    return 20 * Math.Log10(vpk / Math.Sqrt(2));
                default:
                    return vpk;
            }
        }
        #endregion

        #region Acquisition
        public void Start()
        {
            lock (sync)
            {
                if (!sdp.IsConnected)
                {
                    Log.Add(MessageType.errorMessageType, "Start failed: board not connected");
                    throw new InvalidOperationException("Board not connected");
                }
                running = true;
                frameReady = true;
            }
            Log.Add(MessageType.acquisitionCommandMessageType, "Start");
            StatusMessage.Notify("Acquisition started");
        }

        public void Stop()
        {
            lock (sync)
            {
                running = false;
                frameReady = false;
            }
            Log.Add(MessageType.acquisitionCommandMessageType, "Stop");
            StatusMessage.Notify("Acquisition stopped");
        }

        /// <summary>
        /// Gives null while no frame is ready: before Start, after Stop, and after the one frame of
        /// a single acquisition has been read.
        /// </summary>
        public void ReadSamples(out double[] frame)
        {
            lock (sync)
            {
                frame = null;
                if (running && frameReady)
                {
                    frameReady = continuousAcquisition;
                    frame = SimulateFrame();
                }
            }
        }

        /// <summary>
        /// Harmonics at or above half the sampling rate are left out, as the board's anti-alias
        /// filter removes them; the sum is clipped at the selected input range.
        /// </summary>
        private double[] SimulateFrame()
        {
            double hz = EnvironmentValue("STUB_INPUT_HZ", 1000);
            double vpk = EnvironmentValue("STUB_INPUT_VPK", 1);
            double rate = SamplingDataRate;
            double range = rangesVpk[gainMode];
            double phase = triggeredAcquisition ? 0 : 2 * Math.PI * random.NextDouble();
            double[] frame = new double[samples];
            for (int n = 0; n < frame.Length; n++)
            {
                double angle = 2 * Math.PI * hz * n / rate + phase;
                double value = vpk * Math.Sin(angle);
                for (int harmonic = 2; harmonic < harmonicLevels.Length && harmonic * hz < rate / 2; harmonic++)
                {
                    value += vpk * harmonicLevels[harmonic] * Math.Sin(harmonic * angle);
                }
                value += noiseVrms * Math.Sqrt(-2 * Math.Log(1 - random.NextDouble())) * Math.Cos(2 * Math.PI * random.NextDouble());
                frame[n] = Math.Max(-range, Math.Min(range, value));
            }
            return frame;
        }

        private static double EnvironmentValue(string name, double unset)
        {
            string text = Environment.GetEnvironmentVariable(name);
            return text == null ? unset : double.Parse(text, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
