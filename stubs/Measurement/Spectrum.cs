// Replacement for the spectrum analysis library: the captured frame's statistics, its windowed
// and averaged spectrum, and the fundamental, SNR, THD and THD+N measured from that spectrum. The
// FFT and the windows are MathNet.Numerics'.
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics;
using MathNet.Numerics.IntegralTransforms;

namespace Measurement
{
    public enum MagUnit
    {
        Vrms,
        Vpk,
        Vpp,
        dBV
    }

    public enum WindowType
    {
        Rectangular,
        Hann,
        BlackmanHarris
    }

    public class Spectrum
    {
        /// <summary>
        /// How many bins on each side of a component's centre its window's main lobe spans, by
        /// WindowType.
        /// </summary>
        private static readonly int[] mainLobeHalfWidths = { 1, 2, 4 };

        private readonly object sync = new object();
        private readonly Queue<double[]> frames = new Queue<double[]>();
        private uint average = 1;
        private double amplitudeVrms;

        #region Inputs and Settings
        public double[] SampleData { get; set; }
        public int SamplingRate { get; set; }
        public MagUnit DisplayUnit { get; set; } = MagUnit.dBV;
        public MagUnit AmplitudeUnit { get; set; } = MagUnit.Vrms;
        public WindowType WindowingType { get; set; } = WindowType.Hann;
        public bool IsLogScale { get; set; }

        /// <summary>
        /// How many of the latest frames the spectrum averages.
        /// </summary>
        public uint Average
        {
            get { return average; }
            set
            {
                if (value == 0)
                {
                    throw new ArgumentOutOfRangeException("Average", "At least one frame must be averaged");
                }
                average = value;
            }
        }
        #endregion

        #region Results
        public double[] CapturedWaveform { get; private set; } = new double[0];
        public double[] CapturedWaveformTiming { get; private set; } = new double[0];
        public double[] SpectralWaveform { get; private set; } = new double[0];
        public double[] SpectralWaveformFrequency { get; private set; } = new double[0];
        public double MinValue { get; private set; }
        public double MaxValue { get; private set; }
        public double AvgValue { get; private set; }
        public double FundamentalFrequency { get; private set; }
        public double SNR { get; private set; }
        public double THD { get; private set; }
        public double THDWithNoise { get; private set; }

        /// <summary>
        /// The frame's RMS in the current AmplitudeUnit.
        /// </summary>
        public double Amplitude
        {
            get { return FromVrms(amplitudeVrms, AmplitudeUnit); }
        }
        #endregion

        public event EventHandler processSamplesCompleted;

        public void ClearMovingAverage()
        {
            lock (sync)
            {
                frames.Clear();
            }
        }

        /// <summary>
        /// A new frame joins the moving average; otherwise the frames held (or, with none held,
        /// SampleData) are computed again with the current settings.
        /// </summary>
        public void ProcessSamples(bool newFrame)
        {
            lock (sync)
            {
                double[] frame = SampleData;
                if (newFrame)
                {
                    if (frames.Count > 0 && frames.Peek().Length != frame.Length)
                    {
                        frames.Clear();
                    }
                    frames.Enqueue(frame);
                }
                while (frames.Count > average)
                {
                    frames.Dequeue();
                }
                double[][] held = frames.Count > 0 ? frames.ToArray() : new[] { frame };

                CapturedWaveform = frame;
                CapturedWaveformTiming = Enumerable.Range(0, frame.Length).Select(n => (double)n / SamplingRate).ToArray();
                MinValue = frame.Min();
                MaxValue = frame.Max();
                AvgValue = frame.Average();
                amplitudeVrms = Math.Sqrt(frame.Average(v => v * v));

                double[] power = AveragedPower(held);
                double coherentSum = CreateWindow(frame.Length).Sum();
                SpectralWaveform = power.Select((p, k) => FromVrms(Math.Sqrt((k == 0 ? 1 : 2) * p) / coherentSum, DisplayUnit)).ToArray();
                SpectralWaveformFrequency = power.Select((p, k) => (double)k * SamplingRate / frame.Length).ToArray();
                Measure(power, frame.Length);
            }
            processSamplesCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The mean over the frames of each bin's squared magnitude, DC to half the sampling rate.
        /// </summary>
        private double[] AveragedPower(double[][] held)
        {
            int length = held[0].Length;
            double[] window = CreateWindow(length);
            double[] power = new double[length / 2 + 1];
            foreach (double[] frame in held)
            {
                double[] real = frame.Select((v, n) => v * window[n]).ToArray();
                double[] imaginary = new double[length];
                Fourier.Forward(real, imaginary, FourierOptions.NoScaling);
                for (int k = 0; k < power.Length; k++)
                {
                    power[k] += (real[k] * real[k] + imaginary[k] * imaginary[k]) / held.Length;
                }
            }
            return power;
        }

        /// <summary>
        /// Each component's power is the sum of its main lobe's bins, and a bin counts once: DC
        /// first, then the strongest other component as the fundamental, then its harmonics below
        /// half the sampling rate; the bins left over are noise.
        /// </summary>
        private void Measure(double[] power, int length)
        {
            int halfWidth = mainLobeHalfWidths[(int)WindowingType];
            if (power.Length <= halfWidth + 1)
            {
                return;
            }
            bool[] counted = new bool[power.Length];
            Func<int, double> lobePower = centre =>
            {
                double sum = 0;
                for (int k = Math.Max(0, centre - halfWidth); k <= Math.Min(power.Length - 1, centre + halfWidth); k++)
                {
                    sum += counted[k] ? 0 : power[k];
                    counted[k] = true;
                }
                return sum;
            };
            lobePower(0);
            int fundamental = halfWidth + 1;
            for (int k = fundamental; k < power.Length; k++)
            {
                fundamental = power[k] > power[fundamental] ? k : fundamental;
            }
            double fundamentalPower = lobePower(fundamental);
            double harmonicPower = 0;
            for (int harmonic = 2; harmonic * fundamental < length / 2.0; harmonic++)
            {
                harmonicPower += lobePower(harmonic * fundamental);
            }
            double noisePower = power.Where((p, k) => !counted[k]).Sum();

            FundamentalFrequency = (double)fundamental * SamplingRate / length;
            SNR = 10 * Math.Log10(fundamentalPower / noisePower);
            THD = 10 * Math.Log10(harmonicPower / fundamentalPower);
            THDWithNoise = 10 * Math.Log10((harmonicPower + noisePower) / fundamentalPower);
        }

        private double[] CreateWindow(int length)
        {
            switch (WindowingType)
            {
                case WindowType.Hann:
                    return Window.HannPeriodic(length);
                case WindowType.BlackmanHarris:
                    return Window.BlackmanHarris(length);
                default:
                    return Window.Dirichlet(length);
            }
        }

        private static double FromVrms(double vrms, MagUnit unit)
        {
            switch (unit)
            {
                case MagUnit.Vpk:
                    return vrms * Math.Sqrt(2);
                case MagUnit.Vpp:
                    return 2 * vrms * Math.Sqrt(2);
                case MagUnit.dBV:
                    return 20 * Math.Log10(vrms);
                default:
                    return vrms;
            }
        }
    }
}
