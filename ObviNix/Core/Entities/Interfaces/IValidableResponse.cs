/*
 * Result of ValidarArticulo: an ID, a message, auxiliary text, and a dictionary of further string
 * values keyed by name.
 */
using System.Collections.Generic;

namespace ObviNix.Core.Entities.Interfaces
{
    public interface IValidableResponse
    {
        int ResponseID { get; set; }
        string Mensaje { get; set; }
        string Aux { get; set; }
        Dictionary<string, string> OthersValues { get; set; }
    }

}
