/*
 * Response with an ID, a message and auxiliary text. OthersValues starts as an empty dictionary,
 * so entries can be added without a null check.
 */
using ObviNix.Core.Entities.Interfaces;
using System.Collections.Generic;
namespace ObviNix.Core.Entities
{
    public class ValidarArticuloResponse : IValidableResponse
    {
        public Dictionary<string, string> OthersValues { get; set; } = new Dictionary<string, string>();

        public int ResponseID { get; set; }
        public string Mensaje { get; set; }
        public string Aux { get; set; }
    }
}
