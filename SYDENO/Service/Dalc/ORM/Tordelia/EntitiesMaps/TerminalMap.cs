/*
 * Maps Terminal for NHibernate with an application-assigned key, a code, a name and a default
 * flag.
 */
using FluentNHibernate.Mapping;
using SYDENO.Entities.Tordelia;

namespace SYDENO.Service.Dalc.ORM.Tordelia.EntitiesMaps
{
    public class TerminalMap : ClassMap<Terminal>
    {
        public TerminalMap()
        {
            Id(x => x.EntityID).GeneratedBy.Assigned();
            
            Map(x => x.TerminalCode);
            Map(x => x.TerminalName);
            Map(x => x.IsDefault);
        }
    }
}
