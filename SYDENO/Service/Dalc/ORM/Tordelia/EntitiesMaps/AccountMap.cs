/*
 * Maps Account for NHibernate: an application-assigned key plus name and address columns named
 * after their properties.
 */
using FluentNHibernate.Mapping;
using SYDENO.Entities.Tordelia;

namespace SYDENO.Service.Dalc.ORM.Tordelia.EntitiesMaps
{
    public class AccountMap : ClassMap<Account>
    {
        public AccountMap()
        {
            // Assigned means NHibernate never generates this key, so it must be set before the
            // entity is saved.
            Id(x => x.EntityID).GeneratedBy.Assigned();           
            Map(x => x.AccountName);
            Map(x => x.CityName);
            Map(x => x.StateName);
            Map(x => x.AddressStreetName);
            Map(x => x.AddressNumber);
        }
    }
}
