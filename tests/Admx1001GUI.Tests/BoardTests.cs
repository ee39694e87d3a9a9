/*
 * Checks the connection panel against the simulated board: a newly made panel is expected to be
 * connected and ready, its command switches the connection off and on again with the status text
 * following, an environment variable makes the board absent, and a status panel shows the latest
 * message.
 */
using System;
using Admx1001;
using Admx1001GUI.ViewModel;
using Xunit;

namespace Admx1001GUI.Tests
{
    public class BoardTests
    {
        [Fact]
        public void ConnectionStartsReadyAndItsCommandDisconnectsAndConnects()
        {
            var connection = new DeviceConnectionViewModel();
            Assert.Equal("READY", connection.DeviceStatus);
            Assert.Equal("Connected", connection.ConnectButtonText);
            Assert.Equal("RT-2.0.0-1-1.4.0-2.1-C-0x1001", connection.Version);

            connection.ConnectDisconnectCommand.Execute(null);
            // The command finishes asynchronously, so the test polls the button text instead of
            // asserting right away.
            Bench.WaitFor(() => connection.ConnectButtonText == "Disconnected");
            Assert.Equal("NOT READY", connection.DeviceStatus);

            connection.ConnectDisconnectCommand.Execute(null);
            Bench.WaitFor(() => connection.ConnectButtonText == "Connected");
            Assert.Equal("READY", connection.DeviceStatus);
        }

        [Fact]
        public void ConnectionWithNoBoardShowsTheError()
        {
            Environment.SetEnvironmentVariable("STUB_BOARD_ABSENT", "1");
            try
            {
                var connection = new DeviceConnectionViewModel();
                Assert.Equal("No board found", connection.DeviceStatus);
                Assert.Equal("Disconnected", connection.ConnectButtonText);
            }
            finally
            {
                // Cleared in finally so that later tests, which run one at a time in this process,
                // find the board again.
                Environment.SetEnvironmentVariable("STUB_BOARD_ABSENT", null);
            }
        }

        [Fact]
        public void StatusShowsTheLatestMessageOnOneLine()
        {
            // Made before the connection panel so that it already exists when the connect message
            // is posted.
            var status = new StatusViewModel();
            new DeviceConnectionViewModel();
            Assert.Equal("Board connected", status.Status);
        }
    }
}
