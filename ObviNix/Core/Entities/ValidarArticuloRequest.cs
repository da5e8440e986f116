/*
 * Request to validate an article by int ID, with one optional int and two text slots.
 */
using ObviNix.Core.Entities.Interfaces;
namespace ObviNix.Core.Entities
{
    public class ValidarArticuloRequest : IValidableRequest
    {
        public int ArticuloID { get; set; }

        public int? Int1 { get; set; }
        public string Text1 { get; set; }
        public string Text2 { get; set; }
    }
}
