/*
 * Maps Queue for NHibernate: card, purse and balance fields plus state and sync flags, with
 * many-to-one links to the Terminal, User and Account entities mapped alongside it.
 */
using FluentNHibernate.Mapping;
using SYDENO.Entities.Tordelia;

namespace SYDENO.Service.Dalc.ORM.Tordelia.EntitiesMaps
{
    public class QueueMap : ClassMap<Queue>
    {
        public QueueMap()
        {
            Id(x => x.EntityID);
            Map(x => x.TicketGlobalNumber);
            Map(x => x.LGID);
            Map(x => x.CardID);
            Map(x => x.SequentialCardNumber);
            Map(x => x.CardIssuer);
            Map(x => x.PurseID);
            Map(x => x.PurseTransactionCounter);
            Map(x => x.PurseBalance);
            Map(x => x.Amount);
            Map(x => x.PreviousBalance);
            Map(x => x.State);
            Map(x => x.ShouldSynchronize);
            Map(x => x.QueueType);
            // Terminal and User are required; ForeignKey names the schema constraint, while the
            // column name comes from the mapping convention.
            References(x => x.Terminal).Not.Nullable().ForeignKey("TerminalID");
            References(x => x.User).Not.Nullable().ForeignKey("UserID");
            // Without Not.Nullable, Account may be null, so a queue row can exist without an
            // account.
            References(x => x.Account).ForeignKey("AccountID");          
            Map(x => x.TransactionNumber);
            Map(x => x.CreationDateTime);
            Map(x => x.ModifyDateTime);
        }
    }
}
