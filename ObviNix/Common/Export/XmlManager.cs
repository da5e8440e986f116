/*
 * Serializes an object to XML bytes with XmlSerializer. It writes through a StringWriter subclass
 * whose reported encoding sets the encoding named in the XML declaration.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ObviNix.Common.Export
{
    public static class XmlManager
    {
        private const string fileExtension = ".xml";
        public const string ContentType = @"text/xml";

        /// <summary>
        /// Serializes without namespace declarations; the writer declares UTF-8 and the bytes are
        /// UTF-8 (without a byte order mark).
        /// </summary>
        public static byte[] Export<T>(T obj)
        {
            var namespaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops the serializer from adding its
            // default xsi and xsd declarations on the root.
            namespaces.Add("", "");

            var serializer = new XmlSerializer(typeof(T));
            var xml = "";
            // A plain StringWriter reports UTF-16, so the declaration would claim utf-16 while the
            // returned bytes are UTF-8.
            using (var sww = new StringWriterWithEncoding(Encoding.UTF8))
            {
                using (XmlWriter writer = XmlWriter.Create(sww))
                {
                    serializer.Serialize(writer, obj, namespaces);
                    xml = sww.ToString();
                }
            }
            return Encoding.UTF8.GetBytes(xml);
        }
    }

    public sealed class StringWriterWithEncoding : StringWriter
    {
        private readonly Encoding encoding;

        public StringWriterWithEncoding(StringBuilder sb) : base(sb)
        {
            // With no encoding argument, the writer reports UTF-16.
            encoding = Encoding.Unicode;
        }
        public StringWriterWithEncoding(Encoding encoding)
        {
            this.encoding = encoding;
        }
        public StringWriterWithEncoding(StringBuilder sb, Encoding encoding)
            : base(sb)
        {
            this.encoding = encoding;
        }

        public override Encoding Encoding => encoding;
    }

}
