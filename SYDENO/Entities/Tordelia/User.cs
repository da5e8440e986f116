/*
 * Entity carrying only a user name, built on EntityBase with "Users".
 */
using ObviNix.Core.Entities.Base;

namespace SYDENO.Entities.Tordelia
{
    public class User : EntityBase
    {
        public User()
            : base("Users")
        {
        }

        public virtual string UserName { get; set; }
    }
}
