/*
 * Contract for a text query holding the search text, a Top count and a list of long filter IDs.
 */
using ObviNix.Core.AbstractEntities;
using System.Collections.Generic;

namespace ObviNix.Core.Entities.Base
{
    public interface IQueryByText : IAbstractEntity
    {
        string Text { get; set; }
        int Top { get; set; }
        List<long> Filters { get; set; }
    }
}
