/*
 * Declares the callback signature for server events that carry TcpServerEventArgs.
 */
namespace RallaRia.Core.Network
{
    public delegate void TcpServerEventDelegate(object sender, TcpServerEventArgs e);
}
