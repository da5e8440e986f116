/*
 * Computes a 16-bit, most-significant-bit-first CRC over bytes that HexaHelper.GetBytesFromHexa
 * parses from a text input, and formats it as four hex digits. CalculateCRC16Formatted fixes the
 * start value 0xFFFF and polynomial 0x1021. The other two methods let the caller choose both.
 */
using System;

namespace ObviNix.Common.Helpers
{
    public static class CRCHelper
    {
        #region - Constants -

        public const UInt16 INITIAL_VALUE_CRC16 = 0xFFFF;
        public const UInt16 POLYNOMIAL_CRC16 = 0x1021;
        /// <summary>
        /// X4 pads to four uppercase hex digits, so a CRC of 0x0A3F is returned as "0A3F".
        /// </summary>
        private const string CRC_FORMAT = "X4";

        #endregion - Constants -

        #region - Public Methods -

        public static UInt16 CalculateCRC(string pInput, UInt16 initialValue, UInt16 polynomial)
        {
            UInt16 wCRC = initialValue;

            var inputBytes = HexaHelper.GetBytesFromHexa(pInput, "-", 2);

            for (int i = 0; i < inputBytes.Length; ++i)
            {
                // Each byte is XORed into the high byte of the register and then shifted out one
                // bit at a time. When the top bit is set before a shift, the shifted value is
                // XORed with the polynomial. With no input bytes the initial value is returned
                // unchanged.
                wCRC ^= (UInt16)(inputBytes[i] << 8);
                for (int j = 0; j < 8; ++j)
                {
                    if ((wCRC & 0x8000) > 0)
                    {
                        wCRC = (UInt16)((wCRC << 1) ^ polynomial);
                    }
                    else
                    {
                        wCRC = (UInt16)(wCRC << 1);
                    }
                }
            }

            return wCRC;
        }

        public static string CalculateCRCFormatted(string pInput, UInt16 initialValue, UInt16 polynomial)
        {
            return CalculateCRC(pInput, initialValue, polynomial).ToString(CRC_FORMAT);
        }

        public static string CalculateCRC16Formatted(string pInput)
        {
            return CalculateCRCFormatted(pInput, INITIAL_VALUE_CRC16, POLYNOMIAL_CRC16);
        }

        #endregion - Public Methods -
    }
}
