using System;
using System.Net.Sockets;

using Tracker.Interfaces;

namespace Tracker
{
    /// <summary>
    /// TCP connection to GL200TrackerCfg.ip:port, opened on the first send and again after a
    /// failed one.
    /// </summary>
    public class TCPIPConnection : IConnection
    {
        private TcpClient client;

        public int SequenceNumber { get; private set; }
        public long SentBytes { get; private set; }
        public long SentPackages { get; private set; }

        public bool Open()
        {
            try
            {
                client = new TcpClient(GL200TrackerCfg.ip, GL200TrackerCfg.port);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Cannot connect tracker: " + e.Message);
                client = null;
                return false;
            }
        }

        public void Close()
        {
            if (client != null)
            {
                client.Close();
                client = null;
            }
        }

        /// <summary>
        /// Returns the bytes sent, or -1 when nothing could be sent.
        /// </summary>
        public int Send(byte[] data)
        {
            lock (this)
            {
                if (client == null && !Open())
                {
                    return -1;
                }
                try
                {
                    client.GetStream().Write(data, 0, data.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Cannot send tracker report: " + e.Message);
                    Close();
                    return -1;
                }
                // The sequence number has four hex digits in a report
                SequenceNumber = (SequenceNumber + 1) & 0xFFFF;
                SentBytes += data.Length;
                SentPackages++;
                return data.Length;
            }
        }

        public void Reset()
        {
            SequenceNumber = 0;
            SentBytes = 0;
            SentPackages = 0;
        }
    }
}
