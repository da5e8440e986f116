/*
 * Handles a logon by writing its terminal, user and account through TerminalLogic, UserLogic and
 * AccountLogic, in that order, rather than storing the LogOn itself. Each entity is looked up by
 * the ID the logon carries, and a null Entity in the lookup response chooses Add over Update. The
 * terminal step runs only when ShouldPersistTerminal is set, and it ends by making that terminal
 * the default. The response always carries 1.
 */
using ObviNix.Core.Entities;
using ObviNix.Core.Entities.Entities;
using ObviNix.Core.Entities.Interfaces.Business;
using ObviNix.Core.Service.Dalc;
using SYDENO.Entities.Tordelia;
using SYDENO.Service.Dalc.Logic.Tordelia;
using SYDENO.Service.Dalc.Tordelia;

namespace SYDENO.Service.Logic.Tordelia
{
    /// <summary>
    /// Logon saves the terminal, user and account it carries, creating each one that is missing and
    /// overwriting the stored one otherwise; a stored account keeps the fields a logon does not carry.
    /// </summary>
    public class LogOnLogic : ObviNix.Core.Service.Logic.GenericLogic<LogOn, LogOnDALC>
    {
        #region Constructors
        public LogOnLogic()
        {
        }
        #endregion

        #region Methods
        public override IEntityResponse<long> Add(IEntityRequest<LogOn> request)
        {
            TerminalLogic terminalLogic = new TerminalLogic();
            UserLogic userLogic = new UserLogic();
            AccountLogic accountLogic = new AccountLogic();

            if (request.Entity.ShouldPersistTerminal)
            {
                // A fresh Terminal is saved in both branches, so its IsDefault starts false;
                // SetDefault then re-reads the stored terminal, sets the flag and clears it on all
                // the others.
                ISingleDataResponse<Terminal> terminalData = terminalLogic.GetByID(new SingleDataRequest() { ID = request.Entity.TerminalID });

                Terminal terminal = new Terminal();
                terminal.EntityID = request.Entity.TerminalID;
                terminal.TerminalName = request.Entity.TerminalName;
                terminal.TerminalCode = request.Entity.TerminalCode;

                if (terminalData.Entity == null)
                {
                    terminalLogic.Add(new EntityRequest<Terminal>() { Entity = terminal });
                }
                else
                {
                    terminalLogic.Update(new EntityRequest<Terminal>() { Entity = terminal });
                }
                // Runs after the add or update, so the GetByID inside SetDefault can find the
                // terminal.
                terminalLogic.SetDefault(terminal.EntityID);
            }

            ISingleDataResponse<User> userData = userLogic.GetByID(new SingleDataRequest() { ID = request.Entity.UserID });

            // Built fresh like the terminal, so only EntityID and UserName come from the logon.
            User user = new User();
            user.EntityID = request.Entity.UserID;
            user.UserName = request.Entity.UserName;

            if (userData.Entity == null)
            {
                userLogic.Add(new EntityRequest<User>() { Entity = user });
            }
            else
            {
                userLogic.Update(new EntityRequest<User>() { Entity = user });
            }

            ISingleDataResponse<Account> accountData = accountLogic.GetByID(new SingleDataRequest() { ID = request.Entity.AccountID });

            // The stored account is updated in place, so its address, city and state are kept.
            Account account = accountData.Entity ?? new Account();
            account.EntityID = request.Entity.AccountID;
            account.AccountName = request.Entity.AccountName;

            if (accountData.Entity == null)
            {
                accountLogic.Add(new EntityRequest<Account>() { Entity = account });
            }
            else
            {
                accountLogic.Update(new EntityRequest<Account>() { Entity = account });
            }

            // Constant result: callers get no ID back, and base.Add is never called for the LogOn.
            return new EntityResponse<long>() { Result = 1 };
        }
        #endregion
    }
}
