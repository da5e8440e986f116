/*
 * Maps User for NHibernate as an application-assigned key and a user name column; queue rows
 * reference it.
 */
using FluentNHibernate.Mapping;
using SYDENO.Entities.Tordelia;

namespace SYDENO.Service.Dalc.ORM.Tordelia.EntitiesMaps
{
    public class UserMap : ClassMap<User>
    {
        public UserMap()
        {
            Id(x => x.EntityID).GeneratedBy.Assigned();
            Map(x => x.UserName);          
        }
    }
}
