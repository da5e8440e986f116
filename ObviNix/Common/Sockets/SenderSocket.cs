/*
 * Wraps a blocking IPv4 TCP client socket for one exchange at a time. Initialize stores the
 * endpoint, Connect opens a new socket, Send and Receive pass straight through, and Disconnect
 * shuts the socket down and disposes it. Send and Receive need a prior Connect.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace ObviNix.Common.Sockets
{
    public class SenderSocket : ISenderSocket, ISocketBaseActions
    {
        private Socket SocketMS;

        private SocketConnectionValue _connectionValue;

        /// <summary>
        /// Inicializa el objeto para su uso...
        /// </summary>
        /// <param name="connectionValue">conetion Value </param>
        public void Initialize(SocketConnectionValue connectionValue)
        {
            _connectionValue = connectionValue;
        }


        public void Connect()
        {
            // A new socket on each call lets Connect follow a Disconnect, which disposes the
            // previous socket.
            SocketMS = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            if (SocketMS.Connected)
                return;

            try
            {
                SocketMS.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 999999);
                var ipEndPoint = new IPEndPoint(_connectionValue.IP_Address, _connectionValue.Port);
                SocketMS.Connect(ipEndPoint);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void Disconnect()
        {
            if (!SocketMS.Connected)
                return;

            SocketMS.Shutdown(SocketShutdown.Both);
            SocketMS.Disconnect(true);
            SocketMS.Dispose();
        }

        public int Send(byte[] buffer)
        {
            return SocketMS.Send(buffer);
        }

        public int Receive(byte[] buffer)
        {
            // Returns the number of bytes read, or 0 once the peer has closed. It blocks until
            // data arrives or the receive timeout set in Connect ends.
            return SocketMS.Receive(buffer);
        }
    }
}
