/*
 * Checks that CRC16 reads its input as hex bytes, with or without dashes, giving 29B1 for both
 * spellings and FFFF for empty input.
 */
using ObviNix.Common.Helpers;
using Xunit;

namespace ObviNix.Tests.Common
{
    public class CrcTests
    {
        [Theory]
        [InlineData("31-32-33-34-35-36-37-38-39", "29B1")]
        [InlineData("313233343536373839", "29B1")]
        [InlineData("", "FFFF")]
        public void Crc16ReadsTheHexBytesOfItsInput(string hexa, string crc)
        {
            Assert.Equal(crc, CRCHelper.CalculateCRC16Formatted(hexa));
        }
    }
}
