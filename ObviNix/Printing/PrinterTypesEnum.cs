/*
 * Names four printer kinds numbered from one; zero matches none.
 */
namespace ObviNix.Printing
{
    public enum PrinterTypesEnum
    {
        Graphic = 1,
        Text = 2,
        EscPos = 3,
        Fiscal = 4
    }
}
