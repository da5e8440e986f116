/*
 * Endpoint settings: an IPv4 address held as a long, and a port.
 */
namespace ObviNix.Common.Sockets
{
    public class SocketConnectionValue
    {
        public long IP_Address { get; set; }
        public int Port { get; set; }
    }
}
