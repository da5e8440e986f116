/*
 * Trims a chosen byte value (zero by default) from the ends of a byte array, and splits an array
 * into fixed-size chunks. TrimStart, TrimEnd and Trim only choose which ends TrimByteArray works
 * on. It trims the end first into a shorter copy, then trims the start of that copy, so a
 * non-empty input comes back as a new array and the input is left as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObviNix.Common.Extensions
{
    public static class ByteExtensions
    {
        public static byte[] TrimEnd(this byte[] bytes, byte byteToTrim = 0)
        {
            return TrimByteArray(bytes, byteToTrim, false, true);
        }

        public static byte[] TrimStart(this byte[] bytes, byte byteToTrim = 0)
        {
            return TrimByteArray(bytes, byteToTrim, true, false);
        }

        public static byte[] Trim(this byte[] bytes, byte byteToTrim = 0)
        {
            return TrimByteArray(bytes, byteToTrim, true, true);
        }

        /// <summary>
        /// Null or empty input is returned as the same reference. Example with Trim and byteToTrim
        /// 0 on {0, 5, 0, 0}: the end scan stops at index 1, giving {0, 5}, and the start scan then
        /// skips index 0, giving {5}.
        /// </summary>
        private static byte[] TrimByteArray(this byte[] bytes, byte byteToTrim, bool trimFromStart, bool trimFromEnd)
        {
            if (bytes != null && bytes.Length > 0)
            {
                byte[] newBytes = new byte[1];

                if (trimFromEnd)
                {
                    int lastIndex = bytes.Length - 1;

                    bool foundByteToTrimFromEnd = false;

                    while (!foundByteToTrimFromEnd && lastIndex >= 0)
                    {
                        if (bytes[lastIndex] != byteToTrim)
                        {
                            foundByteToTrimFromEnd = true;
                        }
                        else
                        {
                            lastIndex--;
                        }
                    }

                    // When every byte equals byteToTrim, lastIndex ends at -1 and the copy is
                    // empty.
                    var newLength = lastIndex + 1;

                    newBytes = new byte[newLength];

                    Array.Copy(bytes, 0, newBytes, 0, newLength);
                }
                else
                {
                    newBytes = bytes;
                }

                byte[] results = new byte[1];

                if (trimFromStart)
                {
                    int firstIndex = 0;

                    bool foundByteToTrimFromStart = false;

                    while (!foundByteToTrimFromStart && firstIndex < newBytes.Length)
                    {
                        // Reading the original array here gives the same values as newBytes,
                        // because newBytes is always a prefix of bytes and the loop stays below
                        // newBytes.Length.
                        if (bytes[firstIndex] != byteToTrim)
                        {
                            foundByteToTrimFromStart = true;
                        }
                        else
                        {
                            firstIndex++;
                        }
                    }

                    var newLength = newBytes.Length - firstIndex;

                    if (newLength < 0)
                    {
                        newLength = 0;
                    }

                    results = new byte[newLength];

                    Array.Copy(bytes, firstIndex, results, 0, newLength);
                }
                else
                {
                    results = newBytes; 
                }


                return results;
            }
            else
            {
                return bytes;
            }
        }

        /// <summary>
        /// Chunks are taken in order and only the last may be shorter: 10 bytes with partSize 4
        /// give parts of 4, 4 and 2. An empty array yields an empty list, and a remainder equal to
        /// partSize goes through the else branch as the final part.
        /// </summary>
        public static List<byte[]> CutInParts(this byte[] data, int partSize)
        {
            var partedData = new List<byte[]>();

            int byteCount = data.Length;

            int startSegmentIndex = 0;

            while (byteCount != 0)
            {
                if (byteCount > partSize)
                {
                    partedData.Add(data.Skip(startSegmentIndex).Take(partSize).ToArray());

                    startSegmentIndex += partSize;
                    byteCount -= partSize;
                }
                else
                {
                    partedData.Add(data.Skip(startSegmentIndex).Take(byteCount).ToArray());
                    byteCount -= byteCount;
                }
            }

            return partedData;
        }
    }
}
