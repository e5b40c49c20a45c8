using System;
using System.Net;

namespace RallaRia.Core.Network
{
    /// <summary>
    /// Carries the error a TCP server application reported, and the connection it came from.
    /// </summary>
    public class TcpApplicationErrorEventArgs : TcpServerEventArgs
    {
        public TcpApplicationErrorEventArgs(EndPoint remoteEndPoint, Exception error)
            : base(remoteEndPoint)
        {
            Error = error;
        }

        public Exception Error { get; private set; }
    }
}
