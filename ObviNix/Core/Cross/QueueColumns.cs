/*
 * Names the columns of a queue record as string constants, so every reader and writer uses one
 * spelling. The trailing numbers record each column's position, from 0 to 27. A lookup by ordinal
 * depends on that order, while a lookup by name does not. Several constant names differ from their
 * text: ID_QUEUE holds EntityID, OPERADOR holds OperadorID and HostToHost holds H2H. When
 * renaming, search for both the constant name and its text.
 */
namespace ObviNix.Core.Cross
{
    public static class QueueColumns
    {

        public const string ID_QUEUE = "EntityID";                          //0
        public const string ID_CUENTA = "IdCuenta";                    //1
        public const string ID_ARTICULO = "IdArticulo";                //2
        public const string ID_TIPO_ARTICULO = "IdTipoArticulo";            //3
        public const string AUXILIAR_1 = "Auxiliar1";                   //4
        public const string AUXILIAR_2 = "Auxiliar2";                    //5
        public const string AUXILIAR_3 = "Auxiliar3";                    //6
        public const string AUXILIAR_4 = "Auxiliar4";                    //7
        public const string FECHA_ALTA_SOLICITUD = "FechaAltaSolicitud";    //8
        public const string ID_ESTADO_TRANSACCION = "IdEstadoTransaccion";  //9
        public const string ID_TERMINAL = "IdTerminal";                //10
        public const string ID_USUARIO = "IdUsuario";                  //11
        public const string IMPORTE = "Importe";                          //12
        public const string IP = "Ip";                                      //13
        public const string HostToHost = "H2H";                              //14
        public const string API = "API";                                //15
        public const string ACTIVO = "Activo";                              //16
        public const string OPERADOR = "OperadorID";                    //17
        public const string REINTENTOS = "Reintentos";                  //18
        public const string NRO_TRANSACCION = "NroTransaccion";          //19
        public const string ID_COMPROBANTE = "IdComprobante";            //20
        public const string ERROR = "Error";                              //21
        public const string FECHA_AUX = "FechaAux";                      //22
        public const string WAP = "WAP";                              //23
        /// <summary>
        /// serial_number, pin and device_id are written in lower case with underscores, unlike the
        /// rest. Keep their exact casing, since a match by name can be case-sensitive.
        /// </summary>
        public const string SERIAL_NUMBER = "serial_number";                //24
        public const string PIN = "pin";                                    //25
        public const string CODEUNIQUE = "CodeUnique";                      //26
        public const string MOTIVO_ANULACION = "MotivoAnulacion";        //27
        /// <summary>
        /// Unlike the entries above, IS_ANDROID and DEVICE_ID carry no recorded position.
        /// </summary>
        public const string IS_ANDROID = "IsAndroid";
        public const string DEVICE_ID = "device_id";
    }
}
