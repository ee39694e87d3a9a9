/*
 * Drives captures of the simulated tone through Bench and reads the results from the measurement
 * and spectrum settings panels. Each test makes its panel before capturing, so the panel sees the
 * frame that the capture processes. The spectrum is the one shared model instance, so any settings
 * a test changes are put back before the next test runs.
 */
using System;
using Admx1001GUI.ViewModel;
using Measurement;
using Xunit;

namespace Admx1001GUI.Tests
{
    public class SpectrumTests
    {
        private readonly Spectrum spectrum = Admx1001Model.SpectrumModel();

        /// <summary>
        /// The simulated tone is 1 V peak (0.5 V² of power) with 1e-4 Vrms of noise and a 2nd
        /// harmonic at -60 dBc; at 48 kHz its 3rd harmonic lies above half the 256 kSPS rate.
        /// </summary>
        [Fact]
        public void SpectralMeasurementsReadTheTonesFrequencyNoiseAndDistortion()
        {
            var measurements = new SpectralMeasurementsViewModel();
            Bench.Capture("1000");
            Assert.Equal("1k", measurements.FundamentalFrequency);

            Bench.Capture("48000", "8192");
            Assert.Equal("48k", measurements.FundamentalFrequency);
            // Signal power 0.5 V² over noise power (1e-4)² = 1e-8 V² gives 5e7, and 10·log10(5e7)
            // ≈ 76.99 dB.
            Assert.InRange(double.Parse(measurements.SNR), 76.5, 77.5);
            // The 2nd harmonic at -60 dBc is the only harmonic below half the rate, so THD should
            // come out at about -60 dB.
            Assert.InRange(double.Parse(measurements.THD), -60.1, -59.9);
            // Harmonic power 0.5·1e-6 = 5e-7 plus noise 1e-8 gives 5.1e-7 V², and relative to 0.5
            // V² that is about -59.91 dB.
            Assert.InRange(double.Parse(measurements.THDPlusN), 10 * Math.Log10(5.1e-7 / 0.5) - 0.1, 10 * Math.Log10(5.1e-7 / 0.5) + 0.1);
        }

        [Fact]
        public void WaveformMeasurementsReadTheToneInTheChosenUnit()
        {
            var measurements = new WaveformMeasurementsViewModel();
            Bench.Capture("1000");
            // A 1 V peak sine divided by √2 gives 0.70711 Vrms.
            Assert.Equal("0.70711", measurements.Amplitude);
            Assert.InRange(double.Parse(measurements.MaxValue), 0.99, 1.01);
            Assert.InRange(double.Parse(measurements.MinValue), -1.01, -0.99);
            Assert.InRange(double.Parse(measurements.AverageValue), -0.001, 0.001);

            measurements.SelectedAmplitudeUnit = MagUnit.Vpk;
            Assert.Equal(string.Empty, measurements["SelectedAmplitudeUnit"]);
            Assert.InRange(double.Parse(measurements.Amplitude), 0.9999, 1.0001);
            // Put back to Vrms so that later tests read the amplitude in that unit.
            measurements.SelectedAmplitudeUnit = MagUnit.Vrms;
            Assert.Equal(string.Empty, measurements["SelectedAmplitudeUnit"]);
        }

        [Fact]
        public void SpectrumSettingsReachTheSpectrumAndRedrawASingleCapture()
        {
            var settings = new SpectrumSettingsViewModel();
            Bench.Capture("1000");
            int passes = 0;
            EventHandler count = (sender, e) => passes++;
            spectrum.processSamplesCompleted += count;
            try
            {
                settings.SelectedWindowType = WindowType.BlackmanHarris;
                settings.SelectedMagnitudeUnit = MagUnit.Vrms;
                settings.SamplesToAverage = "4";
                settings.IsLogScale = true;
                Assert.Equal(string.Empty, settings["SelectedWindowType"] + settings["SelectedMagnitudeUnit"] + settings["SamplesToAverage"] + settings["IsLogScale"]);
                Assert.Equal(WindowType.BlackmanHarris, spectrum.WindowingType);
                Assert.Equal(MagUnit.Vrms, spectrum.DisplayUnit);
                Assert.Equal(4u, spectrum.Average);
                Assert.True(spectrum.IsLogScale);
                // The spectrum redraws the single capture once for each of the four settings
                // changed.
                Assert.Equal(4, passes);
                // At 256 kSPS over 1024 samples each bin is 250 Hz wide, so the 1 kHz tone falls
                // in bin 4 and reads close to 0.707 Vrms.
                Assert.InRange(spectrum.SpectralWaveform[4], 0.70, 0.715);

                foreach (string average in new[] { "abc", "-1" })
                {
                    settings.SamplesToAverage = average;
                    // A text that is not a number and a negative count are each rejected with an
                    // error message that starts with the property name.
                    Assert.StartsWith("SamplesToAverage ", settings["SamplesToAverage"]);
                }
            }
            finally
            {
                spectrum.processSamplesCompleted -= count;
                // Restored in finally so that captures in later tests use these settings whatever
                // the assertions above did.
                settings.SelectedWindowType = WindowType.Hann;
                settings.SelectedMagnitudeUnit = MagUnit.dBV;
                settings.SamplesToAverage = "1";
                settings.IsLogScale = false;
                Assert.Equal(string.Empty, settings["SelectedWindowType"] + settings["SelectedMagnitudeUnit"] + settings["SamplesToAverage"] + settings["IsLogScale"]);
            }
        }
    }
}
