/*
 * Keeps the default flag on Terminal entities and otherwise relies on the inherited generic
 * operations; LogOnLogic calls SetDefault after saving a logon's terminal.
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
    public class TerminalLogic : ObviNix.Core.Service.Logic.GenericLogic<Terminal, TerminalDALC>
    {
        #region Constructors
        public TerminalLogic()
        {
        }
        #endregion

        #region Methods
        public void SetDefault(long entityID)
        {
            ISingleDataResponse<Terminal> terminal = GetByID(new SingleDataRequest() { ID = entityID });

            // Nothing changes when the ID is unknown or the terminal is already the default.
            // Otherwise every other terminal is set to false and updated, even one that was
            // already false, and only then is this one set true. Example: with A as the default
            // and B chosen, A ends false and B true.
            if (terminal.Entity != null
                && !terminal.Entity.IsDefault)
            {
                MultipleDataRequest<Terminal> terminalDataRequest = new MultipleDataRequest<Terminal>();
                terminalDataRequest.Criteria = x => x.EntityID != entityID;

                foreach(Terminal terminalValue in GetByCriteria(terminalDataRequest).ListResult)
                {
                    terminalValue.IsDefault = false;
                    Update(new EntityRequest<Terminal>() { Entity = terminalValue });
                }

                terminal.Entity.IsDefault = true;
                Update(new EntityRequest<Terminal>() { Entity = terminal.Entity });
            }
        }
        #endregion
    }
}
