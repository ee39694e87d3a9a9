/*
 * Drives the analog input view model against the simulated board and checks two things after each
 * change: the per-field error string, where empty means accepted, and the board setting that
 * results. The view model comes from Bench.Input and the board from Admx1001Model, so the board
 * checks pass only while the view model writes through to that same acquisition object. The first
 * and fourth tests set their fields back at the end.
 */
using System;
using Admx1001;
using Admx1001GUI.ViewModel;
using Xunit;

namespace Admx1001GUI.Tests
{
    public class AnalogInputTests
    {
        private readonly AnalogInputControlViewModel input = Bench.Input;
        private readonly Admx1001.Acquisition.Acquisition board = Admx1001Model.AdmxModel().acquisition;

        [Fact]
        public void NewFilterRefillsTheRatesAndNewUnitKeepsTheRangePosition()
        {
            input.SelectedFilterType = Filter.Wideband;
            Assert.Equal(string.Empty, input["SelectedFilterType"]);
            input.SelectedDataRate = "64";
            Assert.Equal(string.Empty, input["SelectedDataRate"]);

            // Sinc3 also offers 64 kSPS, so the selection stays "64" and the board runs at 64 ×
            // 1000 = 64000 samples per second.
            input.SelectedFilterType = Filter.Sinc3;
            Assert.Equal(string.Empty, input["SelectedFilterType"]);
            Assert.Equal(new[] { "16", "64", "256" }, input.DataRateUnits);
            Assert.Equal("64", input.SelectedDataRate);
            Assert.Equal(string.Empty, input["SelectedDataRate"]);
            Assert.Equal(64000, board.SamplingDataRate);

            // Sinc5 offers only 8, 32 and 256 kSPS, so "64" cannot stay; the test expects "256".
            input.SelectedFilterType = Filter.Sinc5;
            Assert.Equal(string.Empty, input["SelectedFilterType"]);
            Assert.Equal("256", input.SelectedDataRate);

            // Index 2 is the 1 Vpk range, which is board GainMode 2.
            input.SelectedInputRange = input.InputRanges[2];
            Assert.Equal(string.Empty, input["SelectedInputRange"]);
            Assert.Equal(2u, board.GainMode);
            input.SelectedMagnitudeUnit = MagnitudeUnit.Vpp;
            Assert.Equal(string.Empty, input["SelectedMagnitudeUnit"]);
            // Vpp doubles each peak range (10, 3, 1, 0.3, 0.1 Vpk), and the selection keeps its
            // position: index 2 reads "2".
            Assert.Equal(new[] { "20", "6", "2", "0.6", "0.2" }, input.InputRanges);
            Assert.Equal("2", input.SelectedInputRange);

            // Puts back Vpk, the 3 Vpk range and Wideband, and checks that all four errors are
            // empty together.
            input.SelectedMagnitudeUnit = MagnitudeUnit.Vpk;
            input.SelectedInputRange = input.InputRanges[1];
            input.SelectedFilterType = Filter.Wideband;
            Assert.Equal(string.Empty, input["SelectedMagnitudeUnit"] + input["SelectedInputRange"] + input["SelectedFilterType"] + input["SelectedDataRate"]);
        }

        [Fact]
        public void RejectedLengthOrDelayIsTheFieldsErrorAndLeavesTheBoard()
        {
            uint samples = board.Samples;
            // "0" is below the minimum of 1, "70000" is above 65535 and "abc" does not parse; each
            // one must leave board.Samples unchanged.
            foreach (string length in new[] { "0", "70000", "abc" })
            {
                input.AcquisitionLength = length;
                Assert.StartsWith("AcquisitionLength ", input["AcquisitionLength"]);
                Assert.Equal(samples, board.Samples);
            }
            // The board accepts delays of 0 to 1000000, so -1 is rejected and the delay stays 0.
            input.AcquisitionDelay = "-1";
            Assert.StartsWith("AcquisitionDelay ", input["AcquisitionDelay"]);
            Assert.Equal(0, board.AcquisitionDelay);
            input.AcquisitionDelay = "0";
            Assert.Equal(string.Empty, input["AcquisitionDelay"]);
        }

        [Fact]
        public void StartCapturesAFrameAndStopEndsIt()
        {
            var measurements = new SpectralMeasurementsViewModel();
            Bench.Capture("1000");
            // The simulated tone is 1000 Hz unless STUB_INPUT_HZ is set.
            Assert.Equal("1k", measurements.FundamentalFrequency);
        }

        [Fact]
        public void ContinuousAcquisitionProcessesFramesUntilStopped()
        {
            new DeviceConnectionViewModel();
            input.IsContinuousAcquisition = true;
            Assert.Equal(string.Empty, input["IsContinuousAcquisition"]);
            int passes = 0;
            EventHandler count = (sender, e) => passes++;
            Admx1001Model.SpectrumModel().processSamplesCompleted += count;
            try
            {
                input.StartCommand.Execute(null);
                // Waits for at least three processed frames while the button reads STOP.
                Bench.WaitFor(() => passes >= 3 && input.StartbuttonText == "STOP");
                input.StartCommand.Execute(null);
                Bench.WaitFor(() => input.StartbuttonText == "START");
                // The 200 ms pause lets a pass already under way finish; no pass may follow in the
                // next 300 ms.
                System.Threading.Thread.Sleep(200);
                int stopped = passes;
                System.Threading.Thread.Sleep(300);
                Assert.Equal(stopped, passes);
            }
            finally
            {
                // Unsubscribes even when an assertion fails, so later frames no longer change this
                // counter.
                Admx1001Model.SpectrumModel().processSamplesCompleted -= count;
                input.IsContinuousAcquisition = false;
                Assert.Equal(string.Empty, input["IsContinuousAcquisition"]);
            }
        }

        [Fact]
        public void StartFailsWhileTheBoardIsDisconnected()
        {
            var connection = new DeviceConnectionViewModel();
            connection.ConnectDisconnectCommand.Execute(null);
            Bench.WaitFor(() => connection.ConnectButtonText == "Disconnected");

            input.StartCommand.Execute(null);
            // Start on a disconnected board throws "Board not connected"; the view model must
            // report the failure and keep the button at START.
            Bench.WaitFor(() => input.OutputStatus.Contains("Board not connected"));
            Assert.StartsWith("START AnalogInput FAILED", input.OutputStatus);
            Assert.Equal("START", input.StartbuttonText);
        }
    }
}
