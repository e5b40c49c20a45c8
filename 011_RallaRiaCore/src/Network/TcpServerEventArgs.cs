using System;
using System.Net;

namespace RallaRia.Core.Network
{
    /// <summary>
    /// Carries the remote end point of the connection a TCP server event is about.
    /// </summary>
    public class TcpServerEventArgs : EventArgs
    {
        public TcpServerEventArgs(EndPoint remoteEndPoint)
        {
            RemoteEndPoint = remoteEndPoint;
        }

        public EndPoint RemoteEndPoint { get; private set; }
    }
}
