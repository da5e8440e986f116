/*
 * Input for ValidarArticulo: two text slots, an optional integer and a required ArticuloID.
 */
namespace ObviNix.Core.Entities.Interfaces
{
    public interface IValidableRequest
    {
        string Text1 { get; set; }
        string Text2 { get; set; }
        int?  Int1 { get; set; }
        int ArticuloID { get; set; }
    }
}
