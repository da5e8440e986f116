/*
 * Connect and Disconnect, shared by both the listener and the sender socket contracts.
 */
namespace ObviNix.Common.Sockets
{
    public interface ISocketBaseActions
    {
        void Connect();
        void Disconnect();
    }
}
