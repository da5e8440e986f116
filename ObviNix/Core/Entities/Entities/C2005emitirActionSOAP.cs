/*
 * Builds the SOAP 1.1 envelope for the c2005 emitir operation as a composite format string, with
 * placeholders {0} to {15} instead of values. The slots are token, sign and agent CUIT, followed
 * by thirteen certificate fields. A string.Format call with sixteen arguments in this exact order
 * fills the template. Values go into the XML text as given, so any XML escaping has to happen
 * before formatting.
 */
using System.Text;

namespace ObviNix.Core.Entities.Entities
{
    /// <summary>
    /// Plantilla del mensaje SOAP para emitir un certificado de retención.
    /// </summary>
    public class C2005emitirActionSOAP
    {
        /// <summary>
        /// Builds a new string on every call. The template contains no literal braces, so
        /// string.Format sees only the numbered slots.
        /// </summary>
        public override string ToString()
        {
            var soap = new StringBuilder(string.Empty);
            soap.Append("<soapenv:Envelope ");
            soap.Append("xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" ");
            // The c20 prefix used on the emitir element is bound here.
            soap.Append("xmlns:c20=\"http://www.afip.gob.ar/sire/c2005/\">");
            soap.Append("<soapenv:Header/>");
            soap.Append("<soapenv:Body>");
            soap.Append("<c20:emitir>");
            soap.Append("<token>{0}</token>");
            soap.Append("<sign>{1}</sign>");
            soap.Append("<cuitAgente>{2}</cuitAgente>");
            // Slots {3} to {15} sit inside certificado, in the order the elements are appended.
            soap.Append("<certificado>");
            soap.Append("<version>{3}</version>");
            soap.Append("<impuesto>{4}</impuesto>");
            soap.Append("<regimen>{5}</regimen>");
            soap.Append("<fechaRetencion>{6}</fechaRetencion>");
            soap.Append("<imposibilidadRetencion>{7}</imposibilidadRetencion>");
            soap.Append("<importeRetencion>{8}</importeRetencion>");
            soap.Append("<importeBaseCalculo>{9}</importeBaseCalculo>");
            soap.Append("<regimenExclusion>{10}</regimenExclusion>");
            soap.Append("<tipoComprobante>{11}</tipoComprobante>");
            soap.Append("<fechaComprobante>{12}</fechaComprobante>");
            soap.Append("<numeroComprobante>{13}</numeroComprobante>");
            soap.Append("<importeComprobante>{14}</importeComprobante>");
            soap.Append("<cuitRetenido>{15}</cuitRetenido>");
            soap.Append("</certificado>");
            soap.Append("</c20:emitir>");
            soap.Append("</soapenv:Body>");
            soap.Append("</soapenv:Envelope>");
            return soap.ToString();
        }
    }
}
