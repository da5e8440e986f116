/*
 * Text query entity: it inherits ID, active flag and attribute validation from EntityBase and adds
 * the query properties.
 */
using ObviNix.Core.AbstractEntities;
using System.Collections.Generic;

namespace ObviNix.Core.Entities.Base
{
    public class QueryByText : EntityBase, IQueryByText
    {
        public string Text { get; set; }
        public int Top { get; set; }
        public List<long> Filters { get; set; }
    }
}
