/*
 * Maps Param for NHibernate as a key/value row with a timestamp column.
 */
using FluentNHibernate.Mapping;
using SYDENO.Entities.Tordelia;

namespace SYDENO.Service.Dalc.ORM.Tordelia.EntitiesMaps
{
    public class ParamMap : ClassMap<Param>
    {
        public ParamMap()
        {
            // No generator is given, so Fluent NHibernate's default for the identifier's type
            // applies.
            Id(x => x.EntityID);            
            Map(x => x.Key);
            Map(x => x.Value);            
            Map(x => x.TimeStamp);                      
        }
    }
}
