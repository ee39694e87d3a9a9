// Stand-in for the measurement board's library: one simulated board and its connection.
using System;

namespace Admx1001
{
    public class Admx
    {
        public Sdp Sdp;
        public Acquisition.Acquisition acquisition;

        public Admx()
        {
            Sdp = new Sdp();
            acquisition = new Acquisition.Acquisition(Sdp);
        }
    }

    /// <summary>
    /// The connection to the board. Setting the environment variable STUB_BOARD_ABSENT makes Init
    /// fail as it does with no board plugged in.
    /// </summary>
    public class Sdp
    {
        public class ConnectionEventArgs : EventArgs
        {
            public bool isConnected;
        }

        public event EventHandler<ConnectionEventArgs> DeviceConnected;

        public static bool IsSdpS
        {
            get { return false; }
        }

        /// <summary>
        /// The versions and module ID are fixed strings here, not read from a connected board.
        /// </summary>
        public string FirmwareVersion
        {
            get { return "1.4.0"; }
        }

        public string VerilogVersion
        {
            get { return "2.1"; }
        }

        public string PCBVersion
        {
            get { return "C"; }
        }

        public string ModuleID
        {
            get { return "0x1001"; }
        }

        internal bool IsConnected { get; private set; }
        internal Acquisition.Acquisition Acquisition;

        public void Init()
        {
            if (Environment.GetEnvironmentVariable("STUB_BOARD_ABSENT") != null)
            {
                Log.Add(MessageType.errorMessageType, "Init failed: no board found");
                throw new InvalidOperationException("No board found");
            }
            IsConnected = true;
            Log.Add(MessageType.boardStatusMessageType, "Board connected");
            StatusMessage.Notify("Board connected");
            DeviceConnected?.Invoke(this, new ConnectionEventArgs { isConnected = true });
        }

        public void Disconnect()
        {
            Acquisition.Stop();
            IsConnected = false;
            Log.Add(MessageType.boardStatusMessageType, "Board disconnected");
            StatusMessage.Notify("Board disconnected");
            DeviceConnected?.Invoke(this, new ConnectionEventArgs { isConnected = false });
        }
    }
}
