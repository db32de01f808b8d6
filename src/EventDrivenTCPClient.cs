/*
 * Keeps one TCP connection to a fixed endpoint on a background thread and reports each state
 * change through ConnectionStatusChanged. Connect starts ClientLoop, which connects, hands the
 * socket to sckClient for Send, and then blocks in ReceiveLoop until the peer closes or the socket
 * fails. With auto-reconnect on, it then retries after iReconnectMs. Send arms the one-shot
 * tmrReceive and any received chunk disarms it, so a missing reply shows up as
 * ReceiveFail_Timeout. Disconnect sets bUserDisconnect before closing the socket, so the loop,
 * woken by the close, exits quietly instead of reporting DisconnectedByHost.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Wellebex
{
    /// <summary>
    /// TCP client of the GW (gatwriter) server. Connecting and receiving run on a background
    /// thread, so both events are raised off the UI thread and the forms marshal them.
    /// </summary>
    public class EventDrivenTCPClient
    {
        #region Tipovi i eventi

        /// <summary>
        /// The names are the text the forms show after "Connection status: ".
        /// </summary>
        public enum ConnectionStatus
        {
            NeverConnected,
            Connecting,
            Connected,
            AutoReconnecting,
            DisconnectedByUser,
            DisconnectedByHost,
            ConnectFail,
            ReceiveFail_Timeout,
            SendFail_NotConnected,
            Error
        }

        public delegate void delDataReceived(EventDrivenTCPClient sender, object data);
        public delegate void delConnectionStatusChanged(EventDrivenTCPClient sender, ConnectionStatus status);

        public event delDataReceived DataReceived;
        public event delConnectionStatusChanged ConnectionStatusChanged;

        #endregion

        #region Varijable

        private IPEndPoint ipEp;
        private bool bAutoReconnect;
        private bool bUserDisconnect;
        private Socket sckClient;
        private Thread thrClient;
        private Timer tmrReceive;
        private int iReceiveTimeOut;
        private int iReconnectMs = 1000;
        /// <summary>
        /// Last status raised; ClientLoop uses NeverConnected to choose Connecting over
        /// AutoReconnecting, and Send accepts only Connected or ReceiveFail_Timeout.
        /// </summary>
        private ConnectionStatus csStatus = ConnectionStatus.NeverConnected;

        #endregion

        public EventDrivenTCPClient(IPAddress ip, int port, bool autoReconnect)
        {
            ipEp = new IPEndPoint(ip, port);
            bAutoReconnect = autoReconnect;
            // The timeout is read once here; the timer starts disarmed (Infinite due time and
            // period) and fires only after Send arms it.
            iReceiveTimeOut = bpar.iReceiveTimeOut;
            tmrReceive = new Timer(tmrReceive_Elapsed, null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Returns at once; the connection is made (and, with autoReconnect, made again whenever
        /// it fails or the server drops it) on a background thread.
        /// </summary>
        public void Connect()
        {
            // A second call while the loop thread is alive does nothing, so at most one ClientLoop
            // owns the connection.
            if (thrClient != null && thrClient.IsAlive)
            {
                return;
            }
            bUserDisconnect = false;
            thrClient = new Thread(ClientLoop);
            thrClient.IsBackground = true;
            thrClient.Start();
        }

        /// <summary>
        /// A reply is expected within bpar.iReceiveTimeOut ms, else ReceiveFail_Timeout is raised.
        /// </summary>
        public void Send(string data)
        {
            Socket sck = sckClient;
            // && binds tighter than ||, so sending needs a socket and a status of Connected or
            // ReceiveFail_Timeout; a send after a timed-out reply is still allowed.
            if (sck == null || csStatus != ConnectionStatus.Connected && csStatus != ConnectionStatus.ReceiveFail_Timeout)
            {
                SetStatus(ConnectionStatus.SendFail_NotConnected);
                return;
            }
            try
            {
                // Armed before the send so that even a very fast reply finds it running and
                // disarms it; it is one-shot because the period is Infinite.
                tmrReceive.Change(iReceiveTimeOut, Timeout.Infinite);
                sck.Send(Encoding.UTF8.GetBytes(data));
            }
            catch (Exception)
            {
                tmrReceive.Change(Timeout.Infinite, Timeout.Infinite);
                SetStatus(ConnectionStatus.Error);
            }
        }

        public void Disconnect()
        {
            // Set before the socket is closed, because closing wakes the blocked Receive and the
            // loop must already see the flag to return without DisconnectedByHost or a reconnect.
            bUserDisconnect = true;
            tmrReceive.Change(Timeout.Infinite, Timeout.Infinite);
            CloseSocket();
            SetStatus(ConnectionStatus.DisconnectedByUser);
        }

        #region Privatno

        private void ClientLoop()
        {
            while (!bUserDisconnect)
            {
                SetStatus(csStatus == ConnectionStatus.NeverConnected ? ConnectionStatus.Connecting : ConnectionStatus.AutoReconnecting);
                Socket sck = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    sck.Connect(ipEp);
                }
                catch (Exception)
                {
                    sck.Close();
                    if (bUserDisconnect) return;
                    SetStatus(ConnectionStatus.ConnectFail);
                    if (!bAutoReconnect) return;
                    Thread.Sleep(iReconnectMs);
                    continue;
                }
                // Disconnect may run while Connect blocks; sckClient is still null then, so the
                // new socket is closed here instead.
                if (bUserDisconnect)
                {
                    sck.Close();
                    return;
                }
                // Published only after the connect succeeds, which is when Send can start using
                // it.
                sckClient = sck;
                SetStatus(ConnectionStatus.Connected);

                ReceiveLoop(sck);

                CloseSocket();
                if (bUserDisconnect) return;
                SetStatus(ConnectionStatus.DisconnectedByHost);
                if (!bAutoReconnect) return;
                Thread.Sleep(iReconnectMs);
            }
        }

        private void ReceiveLoop(Socket sck)
        {
            byte[] bBuf = new byte[8192];
            while (true)
            {
                int iLen;
                try
                {
                    // Blocks until bytes arrive; 0 means the peer closed, and an exception follows
                    // a local close or a network fault, and either ends the loop.
                    iLen = sck.Receive(bBuf);
                }
                catch (Exception)
                {
                    return;
                }
                if (iLen <= 0)
                {
                    return;
                }
                tmrReceive.Change(Timeout.Infinite, Timeout.Infinite);
                // A reply that arrives after a timeout brings the status back to Connected.
                if (csStatus != ConnectionStatus.Connected)
                {
                    SetStatus(ConnectionStatus.Connected);
                }
                if (DataReceived != null)
                {
                    // Each chunk of up to 8192 bytes is decoded and raised as it arrives, with no
                    // message framing.
                    DataReceived(this, Encoding.UTF8.GetString(bBuf, 0, iLen));
                }
            }
        }

        private void tmrReceive_Elapsed(object state)
        {
            SetStatus(ConnectionStatus.ReceiveFail_Timeout);
        }

        private void CloseSocket()
        {
            Socket sck = sckClient;
            // Cleared before closing so Send sees no socket; Shutdown errors are ignored since the
            // socket may already be disconnected.
            sckClient = null;
            if (sck != null)
            {
                try
                {
                    sck.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                }
                sck.Close();
            }
        }

        private void SetStatus(ConnectionStatus status)
        {
            csStatus = status;
            if (ConnectionStatusChanged != null)
            {
                ConnectionStatusChanged(this, status);
            }
        }

        #endregion
    }
}
