using System.IO.Ports;
using ObviNix.Devices;
using ObviNix.Exceptions;
using ObviNix.Globalization;
using Xunit;

namespace ObviNix.Tests.Flows
{
    /// <summary>A caller's device: messages are framed by the length the device announces in its first byte.</summary>
    public class LengthPrefixedDevice : ComDevice
    {
        private readonly string port;
        public LengthPrefixedDevice(string port) { this.port = port; }
        protected override bool UseDevice => true;
        protected override int BaudRate => 9600;
        protected override Parity Parity => Parity.None;
        protected override StopBits StopBits => StopBits.One;
        protected override int DataBits => 8;
        protected override int ReadBufferSize => 64;
        protected override int WriteBufferSize => 64;
        protected override string Port => port;
        protected override string DeviceName => "Balanza";
        protected override void SetEndData(byte[] buffer)
        {
            if (MessageByteLength == null && TempBuffer.Count > 0)
            {
                MessageByteLength = TempBuffer[0];
            }
        }

        /// <summary>The receive handler's framing steps, as it runs them for each chunk read from the port.</summary>
        public byte[] Receive(byte[] chunk)
        {
            TempBuffer.AddRange(chunk);
            SetEndData(chunk);
            return ShouldContinue(chunk) ? null : HandleTotalDataReceived();
        }
    }

    /// <summary>F17: Mono's SerialPort opens no pseudo-terminal, so the parts of ComDevice that run without a port.</summary>
    public class ComDeviceTests
    {
        [Fact]
        public void Received_chunks_are_joined_until_the_announced_length_then_cut_to_it()
        {
            var device = new LengthPrefixedDevice("COM1");

            Assert.Null(device.Receive(new byte[] { 4, 10 }));
            Assert.Equal(new byte[] { 4, 10, 11, 12 }, device.Receive(new byte[] { 11, 12, 99 }));
            Assert.Null(device.Receive(new byte[] { 3 }));
        }

        [Fact]
        public void Open_without_a_port_fails_with_the_NoComPort_label()
        {
            var ex = Assert.Throws<GenericException>(() => new LengthPrefixedDevice("").Open());

            Assert.Equal("TECHNICAL_ERROR", ex.Code);
            Assert.Equal("Labels.NoComPort", ex.Message);
        }
    }
}
