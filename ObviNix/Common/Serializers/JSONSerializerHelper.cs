/*
 * Turns an instance of a class type into JSON text and back with DataContractJsonSerializer, using
 * a memory stream to carry the serializer's bytes to and from a .NET string. Both directions use
 * UTF-8 when no encoding is given.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;

namespace ObviNix.Common.Serializers
{
    public static class JSONSerializerHelper<TType> where TType : class
    {
        /// <summary>
        /// The serializer emits UTF-8 bytes. Without an encoder they are decoded as UTF-8.
        /// </summary>
        public static string Serialize(TType instance, Encoding encoder = null)
        {
            var serializer = new DataContractJsonSerializer(typeof(TType));
            using (var memoryStream = new MemoryStream())
            {
                serializer.WriteObject(memoryStream, instance);

                if (encoder != null)
                {
                    return encoder.GetString(memoryStream.ToArray());
                }
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        public static TType Deserialize(string json, Encoding encoder = null)
        {
            if(encoder == null)
            {
                encoder = Encoding.UTF8;
            }
            // The text is turned back into bytes with the chosen encoding because the serializer
            // reads only from a stream.
            using (var memoryStream = new MemoryStream(encoder.GetBytes(json)))
            {
                var deserializer = new DataContractJsonSerializer(typeof(TType));
                // as gives null instead of throwing if the object read is not a TType.
                return deserializer.ReadObject(memoryStream) as TType;
            }
        }
    }
}
