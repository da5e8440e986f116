/*
 * Reads XmlSerializer data into an object of type T from a file, a string or a byte array. Every
 * path ends in ExecuteDeserialize, which wraps the stream in an XmlReader. The string overload
 * encodes its text and hands the bytes to the array overload.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ObviNix.Common.Serializers
{
    public class XmlSerializerHelper
    {
        public T DeserializeFromFile<T>(string fileName)
        {
            T dataObject;
            // FileMode.Open throws when the file does not exist; the stream is closed once
            // deserialising ends.
            using (var fs = new FileStream(fileName, FileMode.Open))
            {
                dataObject = this.ExecuteDeserialize<T>(fs);
            }
            return dataObject;
        }
        public T Deserialize<T>(string content, System.Text.Encoding encoding = null)
        {
            if (encoding == null)
            {
                // UTF-8 keeps every character; the reader detects it without a declaration.
                encoding = System.Text.Encoding.UTF8;
            }

            byte[] byteArray = encoding.GetBytes(content);

            return Deserialize<T>(byteArray);
        }

        public T Deserialize<T>(byte[] byteContent, System.Text.Encoding encoding = null)
        {
            T dataObject;
            using (MemoryStream stream = new MemoryStream(byteContent))
            {
                dataObject = this.ExecuteDeserialize<T>(stream);
            }
            return dataObject;
        }

        private T ExecuteDeserialize<T>(Stream stream)
        {
            var serializer = new XmlSerializer(typeof(T));
            var reader = XmlReader.Create(stream);
            // Throws InvalidOperationException when the XML does not match T.
            return (T)serializer.Deserialize(reader);
        }
    }
}
