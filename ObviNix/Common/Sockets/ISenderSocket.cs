/*
 * Adds Initialize, plus Send and Receive over caller-supplied byte buffers, each returning an int.
 */
namespace ObviNix.Common.Sockets
{
    public interface ISenderSocket : ISocketBaseActions
    {
        int Send(byte[] buffer);
        int Receive(byte[] buffer);
        void Initialize(SocketConnectionValue socketConnectionValue);
    }
}
