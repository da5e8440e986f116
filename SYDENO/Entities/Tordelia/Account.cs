/*
 * Entity holding an account's name and its city, state, street and number address parts as
 * strings.
 */
using System.Data.OleDb;
using ObviNix.Core.Entities.Base;

namespace SYDENO.Entities.Tordelia
{
    public class Account : EntityBase
    {
        /// <summary>
        /// Hands "Banken" to the EntityBase constructor.
        /// </summary>
        public Account()
            : base("Banken")
        {
        }

        public virtual string AccountName { get; set; }
        public virtual string CityName { get; set; }
        public virtual string StateName { get; set; }
        public virtual string AddressStreetName { get; set; }
        public virtual string AddressNumber { get; set; }
    }
}
