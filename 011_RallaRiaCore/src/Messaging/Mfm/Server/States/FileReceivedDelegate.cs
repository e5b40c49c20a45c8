/*
 * Declares the callback signature that carries a sender and a received file name.
 */
namespace RallaRia.Core.Messaging.Mfm.Server.States
{
    public delegate void FileReceivedDelegate(object sender, string fileName);
}
