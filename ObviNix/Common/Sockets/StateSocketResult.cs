using System.Net.Sockets;
using System.Text;

namespace ObviNix.Common.Sockets
{
    /// <summary>
    /// Carries one connection's socket and buffer from BeginReceive to the handler. BufferSize
    /// matches the 1024 passed there.
    /// </summary>
    public class StateSocketResult
    {
        // Client  socket.
        public Socket workSocket = null;
        // Size of receive buffer.
        public const int BufferSize = 1024;
        // Receive buffer.
        public byte[] buffer = new byte[BufferSize];
        // Received data string.
        public StringBuilder sb = new StringBuilder();
    }
}
