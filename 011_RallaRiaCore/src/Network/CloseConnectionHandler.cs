/*
 * Declares the callback signature for a closed connection, which passes its remote endpoint.
 */
using System.Net;

namespace RallaRia.Core.Network
{
    public delegate void CloseConnectionHandler(object sender, EndPoint remoteEndPoint);
}
