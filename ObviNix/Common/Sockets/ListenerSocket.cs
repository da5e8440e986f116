/*
 * Runs a TCP server on an IPv4 endpoint and passes each accepted connection's first receive to a
 * caller-supplied delegate. Initialize must come before Listen, because Listen reads the stored
 * endpoint. Listen starts a background loop that keeps one accept pending at a time, waiting on
 * allDone until each accept callback fires.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace ObviNix.Common.Sockets
{
    public class ListenerSocket : IListenerSocket, ISocketBaseActions
    {
        private Socket SocketListenerMS = null;

        private bool alreadyConfig = false;
        private SocketConnectionValue _connectionValue;
        private ManualResetEvent allDone = new ManualResetEvent(false);
        private object RecieveEvent;

        public void Initialize(object eventHanlder, SocketConnectionValue connectionValue)
        {
            RecieveEvent = eventHanlder;
            _connectionValue = connectionValue;
        }

        public ListenerSocket()
        {
            SocketListenerMS = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }

        /// <summary>
        /// Binds and listens here, so their errors reach the caller; only the first successful
        /// call does so and starts the accept loop, later calls leave that loop running.
        /// </summary>
        public void Listen()
        {
            // Binding again would throw, and the accept loop already runs.
            if (alreadyConfig)
            {
                return;
            }

            var ipEndPoint = new IPEndPoint(_connectionValue.IP_Address, _connectionValue.Port);

            SocketListenerMS.Bind(ipEndPoint);

            // Up to 100 pending connections can queue before accepts take them.
            SocketListenerMS.Listen(100);
            alreadyConfig = true;

            Task.Run(() =>
            {
                // The loop never exits; WaitOne blocks until AcceptCallBack sets allDone.
                while (true)
                {
                    allDone.Reset();

                    SocketListenerMS.BeginAccept(
                        new AsyncCallback(AcceptCallBack),
                        SocketListenerMS);


                    allDone.WaitOne();


                }
            });
        }

        private void AcceptCallBack(IAsyncResult ar)
        {
            // Signalling first lets the loop post the next accept while this connection is being
            // set up.
            allDone.Set();

            var listener = (Socket)ar.AsyncState;
            var handler = listener.EndAccept(ar);

            var state = new StateSocketResult();
            state.workSocket = handler;
            // Each connection gets one receive of up to 1024 bytes into a fresh state object.
            handler.BeginReceive(state.buffer, 0, StateSocketResult.BufferSize, SocketFlags.None, OnRecieveEvent, state);
        }

        /// <summary>
        /// The handler must call EndReceive; with no handler the completed receive is ignored.
        /// </summary>
        protected virtual void OnRecieveEvent(IAsyncResult ar)
        {
            ((Delegate)RecieveEvent)?.DynamicInvoke(ar);
        }

        public void Connect()
        {
            throw new NotSupportedException();
        }

        public void Disconnect()
        {
            throw new NotSupportedException();
        }
    }
}
