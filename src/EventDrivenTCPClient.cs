using System.Net;

namespace Wellebex
{
    public class EventDrivenTCPClient
    {
        public enum ConnectionStatus { NeverConnected }
        public delegate void delDataReceived(EventDrivenTCPClient sender, object data);
        public delegate void delConnectionStatusChanged(EventDrivenTCPClient sender, ConnectionStatus status);
        public event delDataReceived DataReceived;
        public event delConnectionStatusChanged ConnectionStatusChanged;
        public EventDrivenTCPClient(IPAddress ip, int port, bool autoReconnect) { }
        public void Connect() { }
        public void Send(string data) { }
        public void Disconnect() { }
    }
}
