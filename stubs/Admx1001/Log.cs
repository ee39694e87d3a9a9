// Stand-in for the measurement board's library: its message log and status notification.
using System;
using System.Collections.Generic;

namespace Admx1001
{
    /// <summary>
    /// The board's messages by kind, oldest first, each numbered in the order it was logged.
    /// </summary>
    public static class Log
    {
        private static readonly object sync = new object();
        private static readonly Dictionary<MessageType, List<Tuple<uint, string, string>>> messages = new Dictionary<MessageType, List<Tuple<uint, string, string>>>();
        private static uint sequence;

        public static Tuple<uint, string, string>[] GetMessageArray(MessageType messageType)
        {
            lock (sync)
            {
                List<Tuple<uint, string, string>> list;
                return messages.TryGetValue(messageType, out list) ? list.ToArray() : new Tuple<uint, string, string>[0];
            }
        }

        public static void ClearMessages()
        {
            lock (sync)
            {
                messages.Clear();
            }
        }

        internal static void Add(MessageType messageType, string text)
        {
            lock (sync)
            {
                if (!messages.ContainsKey(messageType))
                {
                    messages[messageType] = new List<Tuple<uint, string, string>>();
                }
                messages[messageType].Add(Tuple.Create(++sequence, DateTime.Now.ToString("HH:mm:ss.fff"), text));
            }
        }
    }

    public static class StatusMessage
    {
        public class StatusEventArgs : EventArgs
        {
            public string statusMsg;
        }

        public static event EventHandler<StatusEventArgs> StatusMessageNotified;

        /// <summary>
        /// Logs a status message and raises it, ending in a line feed as the board sends it.
        /// </summary>
        internal static void Notify(string text)
        {
            Log.Add(MessageType.statusMessageType, text);
            StatusMessageNotified?.Invoke(null, new StatusEventArgs { statusMsg = text + "\n" });
        }
    }
}
