using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;

namespace ObviNix.Common.Serializers
{
    public static class JSONSerializerHelper<TType> where TType : class
    {
        /// <summary>
        /// The serializer emits UTF-8 bytes. Without an encoder they are decoded with
        /// Encoding.Default, the system code page, so non-ASCII text survives only when
        /// Encoding.UTF8 is passed.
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
                return Encoding.Default.GetString(memoryStream.ToArray());
            }
        }

        public static TType Deserialize(string json, Encoding encoder = null)
        {
            if(encoder == null)
            {
                encoder = Encoding.Default;
            }
            using (var memoryStream = new MemoryStream(encoder.GetBytes(json)))
            {
                var deserializer = new DataContractJsonSerializer(typeof(TType));
                // When the parsed result is not a TType, null is returned instead of throwing.
                return deserializer.ReadObject(memoryStream) as TType;
            }
        }
    }
}
