/*
 * Base classes for socket clients. The sender and listener types are given as type arguments and
 * must implement ISenderSocket and IListenerSocket, or the constructors throw
 * InvalidCastException. The one-type form reads each reply on the connection it sent on. The
 * two-type form sends, then gets replies through a listener that calls the RecieveEvent handler.
 */
using System;
using System.Text;

namespace ObviNix.Common.Sockets
{
    public abstract class TemplateSocket<TSenderSocket> where TSenderSocket : class, new()
    {
        protected ISenderSocket Sender;
        private byte[] buffer = new byte[1024];

        public TemplateSocket(SocketConnectionValue senderSocketConnectionValue)
        {
            Sender = (ISenderSocket)new TSenderSocket();
            Sender.Initialize(senderSocketConnectionValue);
        }

        /// <summary>
        /// Returns the reply that the server sends back on the same connection.
        /// </summary>
        public virtual string Send(byte[] msg)
        {
            Sender.Connect();
            try
            {
                Sender.Send(msg);
                // Only one Receive is made, so the reply is whatever that call returns: at most
                // 1024 bytes, decoded as ASCII.
                var receivedLenght = Sender.Receive(buffer);

                var response = Encoding.ASCII.GetString(buffer, 0, receivedLenght);

                // Clearing leaves the shared buffer zeroed for the next call on this instance.
                Array.Clear(buffer, 0, buffer.Length);
                return response;
            }
            finally
            {
                // Runs even when Send or Receive throws, so the connection is always closed.
                Sender.Disconnect();
            }
        }
    }

    public abstract class TemplateSocket<TSenderSocket, TListenerSocket> : TemplateSocket<TSenderSocket> where TSenderSocket : class, new() where TListenerSocket : class, new()
    {
        private IListenerSocket Listener;

        public delegate void OnRecieveEventHandler(IAsyncResult ar);
        public event OnRecieveEventHandler RecieveEvent;

        public TemplateSocket(OnRecieveEventHandler recieveEvent, SocketConnectionValue senderSocketConnectionValue, SocketConnectionValue listenerSocketConnectionValue)
            : base(senderSocketConnectionValue)
        {
            RecieveEvent += recieveEvent;
            Listener = (IListenerSocket)new TListenerSocket();
            // The event's delegate at this moment is what gets passed, so handlers added to
            // RecieveEvent later never reach the listener.
            Listener.Initialize(RecieveEvent, listenerSocketConnectionValue);
        }

        /// <summary>
        /// Returns null: the reply arrives on the listener, through RecieveEvent.
        /// </summary>
        public override string Send(byte[] msg)
        {
            // Listen binds and starts accepting only on its first call, so the listener is ready
            // before the message goes out.
            Listener.Listen();
            Sender.Connect();
            try
            {
                Sender.Send(msg);
            }
            finally
            {
                Sender.Disconnect();
            }
            return null;
        }

        public virtual string GetMessageData(IAsyncResult ar)
        {
            var state = (StateSocketResult)ar.AsyncState;

            // Must run inside the RecieveEvent handler with the IAsyncResult it was given. A read
            // of zero bytes, from a closed peer, appends nothing.
            int bytesRead = state.workSocket.EndReceive(ar);

            if (bytesRead > 0)
            {
                state.sb.Append(Encoding.ASCII.GetString(state.buffer, 0, bytesRead));
            }

            return state.sb.ToString();
        }
    }
}
