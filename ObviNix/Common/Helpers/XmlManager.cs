/*
 * Converts objects to XML strings with XmlSerializer, and XML text back to objects. Each
 * serializing method writes to a memory stream, loads the result into an XmlDocument and returns
 * its InnerXml, wrapping any failure in an Exception that holds the cause. The variants differ in
 * what they strip: GetXml follows its two flags, while GetXMLFromEntity and CobroExpressXML
 * rebuild the tree without namespaces or attributes. CobroExpressXML first inserts CodigoEmpresa
 * elements, carrying a value across its recursive walk in a per-thread field.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Linq;
using System.Xml.Linq;

namespace ObviNix.Common.Helpers
{
    public static class XmlManager
    {   
        /// <summary>
        /// devuelve el xml en string
        /// </summary>
        /// <param name="entity"> entidad que representa el resultado</param>
        /// <returns></returns>
        public static string GetXml(Object entity,bool includeXmlDeclarations=true,bool includeNamespaces=true)
        {
            try
            {
                var xmlDoc = new XmlDocument(); // Represents an XML document, 
                 XmlWriterSettings settings = new XmlWriterSettings();

                // OmitXmlDeclaration stops the writer from emitting the <?xml ...?> line, so the
                // loaded document has none to put into InnerXml.
                if(!includeXmlDeclarations)
                 settings.OmitXmlDeclaration = true;

                 XmlSerializer xmlSerializer = new XmlSerializer(entity.GetType());

                 XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                 // Mapping the empty prefix to the empty namespace keeps XmlSerializer from adding
                 // its xsi and xsd namespace declarations to the root.
                 if (!includeNamespaces)
                 {
                     namespaces.Add("", "");
                 }
               // Create empty namespace            

                using (var xmlStream = new MemoryStream())
                {
                    using (XmlWriter writer= XmlWriter.Create(xmlStream, settings))
                    {                   
                        xmlSerializer.Serialize(writer, entity, namespaces);

                    

                    // Serialize leaves the stream position at the end, and Load has to start
                    // reading from the first byte.
                    xmlStream.Position = 0;
                    xmlDoc.Load(xmlStream);
                    return xmlDoc.InnerXml;
                    }

                 
                }

            }
            catch (Exception ex)
            {
                
                // A null entity also ends up here, because entity.GetType() throws before anything
                // is serialized.
                throw new Exception("Error al intentar obtener el xml",ex);
            }
       
        }
        /// <summary>
        /// Se queda sin atributos de namespaces
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
    public static string GetXMLFromEntity(object entity)
    {
     try
     {
        XmlDocument xmlDoc = new XmlDocument(); // Represents an XML document, 
        XmlSerializer xmlSerializer = new XmlSerializer(entity.GetType());

        using (MemoryStream xmlStream = new MemoryStream())
        {
            // Written without settings, so the output keeps XmlSerializer's defaults.
            // RemoveAllNamespaces below then discards namespaces and attributes.
            xmlSerializer.Serialize(xmlStream, entity);
            xmlStream.Position = 0;
            xmlDoc.Load(xmlStream);

            return RemoveAllNamespaces(xmlDoc.InnerXml);

            
        }

     }
     catch (Exception ex)
     {
         
         throw new Exception("Error al intentar obtener el xml",ex);
     }
        
    }
    /// <summary>
    /// Follows the same path as GetXMLFromEntity but returns InnerXml as loaded, keeping the
    /// declaration, namespaces and attributes.
    /// </summary>
    public static string GetFullXMLFromEntity(object entity)
    {
        try
        {
           

            XmlDocument xmlDoc = new XmlDocument(); // Represents an XML document, 
            XmlSerializer xmlSerializer = new XmlSerializer(entity.GetType());

            using (MemoryStream xmlStream = new MemoryStream())
            {
                xmlSerializer.Serialize(xmlStream, entity);
                xmlStream.Position = 0;
                xmlDoc.Load(xmlStream);

              
                return xmlDoc.InnerXml;
            }

        }
        catch (Exception ex)
        {

            throw new Exception("Error al intentar obtener el xml", ex);
        }

    }
        /// <summary>
        /// Serializa un xml a una entidad
        /// </summary>
        /// <typeparam name="To"></typeparam>
        /// <param name="Xml"></param>
        /// <returns></returns>
        public static To DeserializeFromXmlToEntity<To>(string Xml)
        {
            To myObject = default(To);
            using (TextReader reader = new StringReader(Xml))
            {
                try
                {
                    var mySerializer = new XmlSerializer(typeof(To));
                    myObject = (To)mySerializer.Deserialize(reader);
                }
                catch (InvalidOperationException ex)
                {
                    // Malformed XML, or a root element the serializer does not map to To, arrives
                    // as InvalidOperationException and is passed on unchanged. A null Xml throws
                    // ArgumentNullException from StringReader before this point.
                    throw (ex);
                }
            }
            return myObject;
        }
         static string RemoveAllNamespaces(string xmlDocument)
    {
        // Parses the text, rebuilds it without namespaces and returns the indented form that
        // XElement.ToString produces.
        return RemoveAllNamespaces(XElement.Parse(xmlDocument)).ToString();
    }

    static XElement RemoveAllNamespaces(XElement xmlDocument)
    {
        foreach (var attribute in xmlDocument.Attributes())
        {
            xmlDocument.Attribute(attribute.Name).Remove();
        }

        if (!xmlDocument.HasElements)
        {
            var xElement = new XElement(xmlDocument.Name.LocalName);
            xElement.Value = xmlDocument.Value;
            return xElement;
        }
        // Each element is recreated from its local name alone, so prefixes, namespace URIs and all
        // attributes vanish: <p:a xmlns:p="u" id="1"><p:b>x</p:b></p:a> becomes <a><b>x</b></a>.
        // Leaf elements keep their text. For an element with children, only the child elements are
        // copied, so any text mixed in beside them is dropped.
        return new XElement(xmlDocument.Name.LocalName, xmlDocument.Elements().Select(el => RemoveAllNamespaces(el)));
    }

    public static string CobroExpressXML(object entity)
    {
        try
        {
            XmlDocument xmlDoc = new XmlDocument(); // Represents an XML document, 
            XmlSerializer xmlSerializer = new XmlSerializer(entity.GetType());

            using (MemoryStream xmlStream = new MemoryStream())
            {
                xmlSerializer.Serialize(xmlStream, entity);
                xmlStream.Position = 0;
                xmlDoc.Load(xmlStream);

                // Inserts the CodigoEmpresa elements while the document still has its namespaces,
                // before RemoveAllNamespaces strips them.
                xmlDoc.FormatCobroExpressXml();

                return RemoveAllNamespaces(xmlDoc.InnerXml);


            }

        }
        catch (Exception ex)
        {

            throw new Exception("Error al intentar obtener el xml", ex);
        }

    }

    private static void FormatCobroExpressXml(this XmlDocument xmlDoc)
    {
        codigoEmpresa = string.Empty;
        // Starts at the document's top-level nodes and visits every node depth first, in document
        // order.
        xmlDoc.RecursiveFormatCobroExpressChildNodes(xmlDoc.ChildNodes);
    }


    /// <summary>
    /// Holds the last Empresa/Codigo text seen in the document being formatted; each thread has its
    /// own, emptied at the start of each document.
    /// </summary>
    [ThreadStatic]
    private static string codigoEmpresa;
    private static void RecursiveFormatCobroExpressChildNodes(this XmlDocument xmlDoc, XmlNodeList nodes)
    {
        foreach (XmlNode node in nodes)
        {
            // Lógica de inserción del codigo empresa después del nodo Codigo del ingreso manual
            if (node.Name.Equals("Codigo") && node.ParentNode.Name.Equals("Empresa"))
            {
                // Stores the value of the text child. An Empresa/Codigo with no content has no
                // LastChild and throws here, and CobroExpressXML wraps that error.
                codigoEmpresa = node.LastChild.Value;
            }
            if (node.Name.Equals("Codigo") && node.ParentNode.Name.Equals("IngresoManual"))
            {
                // The new element goes right after the Codigo node and takes the most recent
                // Empresa code seen before it in document order, or an empty string if none came
                // first. Example: Empresa/Codigo "7" followed by IngresoManual/Codigo gives
                // <CodigoEmpresa>7</CodigoEmpresa>.
                var childNode = node.ParentNode.InsertAfter(xmlDoc.CreateNode(XmlNodeType.Element, "CodigoEmpresa", string.Empty), node);
                childNode.InnerText = codigoEmpresa;
            }

            // Child lists are live, so the CodigoEmpresa just inserted is visited next in the
            // parent's loop. It matches neither rule and holds only a text child.
            xmlDoc.RecursiveFormatCobroExpressChildNodes(node.ChildNodes);
        }
    }
    }
}
