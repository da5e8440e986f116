/*
 * Spanish month names numbered 1 to 12 in hex; Octubre is 0x0A, that is 10, matching calendar
 * months.
 */
namespace ObviNix.Common.Helpers
{
    public enum Months
    {
        Enero = 0x01,
        Febrero = 0X02,
        Marzo = 0X03,
        Abril = 0X04,
        Mayo = 0X05,
        Junio = 0X06,
        Julio = 0X07,
        Agosto = 0X08,
        Septiembre = 0X09,
        Octubre = 0X0A,
        Noviembre = 0X0B,
        Diciembre = 0X0C
    }
}
