/*
 * Exposes the inherited generic operations for User entities unchanged; LogOnLogic relies on its
 * GetByID, Add and Update to store a logon's user.
 */
using ObviNix.Core.Entities.Entities;
using ObviNix.Core.Entities.Interfaces.Business;
using ObviNix.Core.Service.Dalc;
using SYDENO.Entities.Tordelia;
using SYDENO.Service.Dalc.Logic.Tordelia;
using SYDENO.Service.Dalc.Tordelia;

namespace SYDENO.Service.Logic.Tordelia
{
    public class UserLogic : ObviNix.Core.Service.Logic.GenericLogic<User, UserDALC>
    {
        #region Constructors
        public UserLogic()
        {
        }
        #endregion
    }
}
