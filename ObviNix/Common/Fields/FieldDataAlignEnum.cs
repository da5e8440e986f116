/*
 * Two alignments with explicit values 1 and 2.
 */
namespace ObviNix.Common.Fields
{
    public enum FieldDataAlignEnum
    {
        Left = 0x001,
        Right = 0x002
    }
}
