/*
 * Holds the @-prefixed placeholder tokens a ticket template may contain, as string constants, and
 * GetCamposTicket gathers them into a read-only list. The list is rebuilt on each call. Its order
 * is not the declaration order: the two tokens declared fourth and fifth are added after
 * NroTransaccion, and Minutos is added before FechaFin. Several tokens begin with the full text of
 * another, which matters to any code that substitutes them by plain substring replacement.
 */
using System.Collections.Generic;

namespace ObviNix.Core.Cross.Constantes
{
    /// <summary>
    /// Define los nombres de los campos utilizados en el armado de los comprobantes
    /// </summary>
    public static class CamposTicket
    {
        public const string Fecha = "@FECHA";
        public const string Hora = "@HORA";
        public const string Articulo = "@ARTICULO";
        public const string PinSafeCard = "@PINPAYSAFECARD";
        public const string SerialNumberPaySafeCard = "@PAYSAFECARDSERIALNUM";
        public const string Importe = "@IMPORTE";
        public const string Prefijo = "@PREFIJO";
        public const string Numero = "@NUMERO";
        public const string NumeroPin = "@NUMEROPIN";
        public const string NumeroTarjeta = "@NUMEROTARJETA";
        public const string NumeroComprobante = "@NUMEROCOMPROBANTE";
        public const string DNI = "@DNI";
        public const string Smartcard = "@SMARTCARD";
        public const string Rubro = "@RUBRO";
        public const string Proveedor = "@PROVEEDOR";
        public const string VencimientoLote = "@VENCIMIENTOLOTE";
        public const string CAT = "@CAT";
        public const string NroTransaccion = "@NROTRANSACCION";
        public const string NombreTerminal = "@NOMBRETERMINAL";    // Personal Club
        public const string NroCliente = "@NROCLIENTE";            // Personal Club
        public const string NombreCliente = "@NOMBRECLIENTE";      // Personal Club
        public const string Participaciones = "@CANTIDADPARTICIPACIONES";      // Personal Club
        public const string Direccion = "@DIRECCION";
        public const string TipoOperacion = "@TIPOOPERACION";
        public const string TordeliaTerminal = "@SUBETERMINAL";
        public const string SaldoAnterior = "@SALDOANTERIOR";
        public const string SaldoFinal = "@SALDOFINAL";
        public const string TordeliaTarjetaNro = "@SUBETARJETANRO";
        public const string NroGlobalTicketLeyenda = "@NROGLOBALTICKETLEYENDA";
        public const string NroGlobalTicket = "@NROGLOBALTICKET";
        public const string TordeliaTicket = "@SUBETICKET";
        public const string Edenor = "@EDENOR";
        public const string Patente = "@PATENTE";          //tambien se usa para el ticket de Antina
        public const string FechaFin = "@FECHAFINSPK";
        public const string Minutos = "@MINUTOS";
        public const string NroActa = "@NROACTA";
        public const string FechaActa = "@ACTAFECHA";
        public const string MarcaModelo = "@MARCAMODELO";
        public const string CalleNombre = "@CALLENOMBRE";
        public const string Altura = "@ALTURA";
        public const string Zona = "@ZONA";

        public const string DirecTVGOTicket = "@DGOTICKET";

        /// <summary>
        /// Returns 38 of the 42 declared tokens; NroGlobalTicket, CalleNombre, Altura and Zona are
        /// declared but not added, so code that walks this list does not see them. A new constant
        /// appears here only once an Add line is written for it.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<string> GetCamposTicket()
        {
            List<string> theList = new List<string>();

            theList.Add(Fecha);
            theList.Add(Hora);
            theList.Add(Articulo);
            theList.Add(Importe);
            theList.Add(Prefijo);
            theList.Add(Numero);
            theList.Add(NumeroPin);
            theList.Add(NumeroTarjeta);
            theList.Add(NumeroComprobante);
            theList.Add(DNI);
            theList.Add(Smartcard);
            theList.Add(Rubro);
            theList.Add(Proveedor);
            theList.Add(VencimientoLote);
            theList.Add(CAT);
            theList.Add(NroTransaccion);
            theList.Add(PinSafeCard);
            theList.Add(SerialNumberPaySafeCard);
            theList.Add(NombreTerminal);
            theList.Add(NroCliente);
            theList.Add(NombreCliente);
            theList.Add(Participaciones);
            theList.Add(Direccion);
            theList.Add(TipoOperacion);
            theList.Add(TordeliaTerminal);
            theList.Add(SaldoAnterior);
			theList.Add(SaldoFinal);
            theList.Add(TordeliaTarjetaNro);
            theList.Add(NroGlobalTicketLeyenda);
            theList.Add(TordeliaTicket);
            theList.Add(Edenor);
            theList.Add(Patente);
            theList.Add(Minutos);
            theList.Add(FechaFin);
            theList.Add(NroActa);
            theList.Add(FechaActa);
            theList.Add(MarcaModelo);
            theList.Add(DirecTVGOTicket);


            // The wrapper blocks changes made through it, and each caller gets its own backing
            // list, so callers never see each other's copy.
            return new System.Collections.ObjectModel.ReadOnlyCollection<string>(theList);
        }

        
    }
}
