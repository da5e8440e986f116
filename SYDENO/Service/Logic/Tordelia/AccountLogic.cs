/*
 * Exposes the inherited generic operations for Account entities with no overrides; LogOnLogic uses
 * it to create or update the account a logon carries.
 */
using ObviNix.Core.Entities.Entities;
using ObviNix.Core.Entities.Interfaces.Business;
using ObviNix.Core.Service.Dalc;
using SYDENO.Entities.Tordelia;
using SYDENO.Service.Dalc.Logic.Tordelia;
using SYDENO.Service.Dalc.Tordelia;

namespace SYDENO.Service.Logic.Tordelia
{
    public class AccountLogic : ObviNix.Core.Service.Logic.GenericLogic<Account, AccountDALC>
    {
        #region Constructors
        public AccountLogic()
        {
        }
        #endregion
    }
}
