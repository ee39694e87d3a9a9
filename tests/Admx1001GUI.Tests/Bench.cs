using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Admx1001GUI.ViewModel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Admx1001GUI.Tests
{
    /// <summary>
    /// The program's analog input panel over the one simulated board, made before any connection
    /// as the main window makes it, and captures through it.
    /// </summary>
    internal static class Bench
    {
        /// <summary>
        /// Made on a pool thread: the panel polls the board for ever from an async void method,
        /// which xunit would wait for if it were started on a test's thread.
        /// </summary>
        internal static readonly AnalogInputControlViewModel Input = Task.Run(() => new AnalogInputControlViewModel()).Result;

        internal static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Connects the board, starts a single acquisition of a tone of the given frequency, waits
        /// until the spectrum has processed its frame, and stops.
        /// </summary>
        internal static void Capture(string hz, string samples = "1024")
        {
            Environment.SetEnvironmentVariable("STUB_INPUT_HZ", hz);
            new DeviceConnectionViewModel();
            Input.AcquisitionLength = samples;
            Assert.Equal(string.Empty, Input["AcquisitionLength"]);
            Input.IsContinuousAcquisition = false;
            Assert.Equal(string.Empty, Input["IsContinuousAcquisition"]);

            var processed = new ManualResetEventSlim();
            EventHandler handler = (sender, e) => processed.Set();
            Admx1001Model.SpectrumModel().processSamplesCompleted += handler;
            Input.StartCommand.Execute(null);
            Assert.True(processed.Wait(10000), "no frame was processed");
            Admx1001Model.SpectrumModel().processSamplesCompleted -= handler;
            WaitFor(() => Input.StartbuttonText == "STOP");
            Input.StartCommand.Execute(null);
            WaitFor(() => Input.StartbuttonText == "START");
        }
    }
}
