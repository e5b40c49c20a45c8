/*
 * Declares the callback signature that reports application errors through
 * TcpApplicationErrorEventArgs.
 */
namespace RallaRia.Core.Network
{
    public delegate void TcpServerApplicationErrorDelegate(object sender, TcpApplicationErrorEventArgs e);
}
