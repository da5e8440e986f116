/*
 * Listening socket contract that adds Listen and an Initialize taking an untyped handler object.
 */
namespace ObviNix.Common.Sockets
{
    public interface IListenerSocket : ISocketBaseActions
    {
        void Listen();
        void Initialize(object eventHanlder, SocketConnectionValue listenerSocketConnectionValue);
    }
}
