/*
 * Seven operation kinds, implicitly numbered 0 to 6 in declaration order.
 */
namespace ObviNix.Common.Log
{
    public enum RequestType
    {
        Recarga,
        ConsultaTransaccion,
        Reversa,
        ConsultarSaldo,
        CobroFactura,
        Validacion,
        Operativa
    }
}
