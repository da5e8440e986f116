/*
 * Describes a queued card transaction bound to "WaitCheque" through EntityBase. It combines card
 * and purse identifiers, decimal amounts and balances, integer state and type codes, and
 * references to the Terminal, User and Account entities.
 */
using System;
using System.Collections.Generic;
using ObviNix.Core.Entities.Base;

namespace SYDENO.Entities.Tordelia
{
    public class Queue : EntityBase
    {
        /// <summary>
        /// Binds to "WaitCheque", not "Queue"; renaming the class leaves the table unchanged.
        /// </summary>
        public Queue()
            : base("WaitCheque")
        {
        }

        public virtual string TicketGlobalNumber { get; set; }
        /// <summary>
        /// LGID is the only nullable number here, so it can hold no value, while every other long
        /// defaults to zero.
        /// </summary>
        public virtual long? LGID { get; set; }
        public virtual string CardID { get; set; }
        public virtual long SequentialCardNumber { get; set; }
        public virtual string CardIssuer { get; set; }
        public virtual string PurseID { get; set; }
        public virtual long PurseTransactionCounter { get; set; }
        public virtual decimal PurseBalance { get; set; }
        public virtual decimal Amount { get; set; }
        public virtual decimal PreviousBalance { get; set; }
        public virtual int State { get; set; }
        public virtual bool ShouldSynchronize { get; set; }
        public virtual int QueueType { get; set; }
        /// <summary>
        /// Unlike LogOn, which keeps flat IDs and names, these are entity references.
        /// </summary>
        public virtual Terminal Terminal { get; set; }
        public virtual User User { get; set; }
        public virtual Account Account { get; set; }
        public virtual string TransactionNumber { get; set; }
        public virtual DateTime CreationDateTime { get; set; }
        public virtual DateTime ModifyDateTime { get; set; }
        public virtual string POSID { get; set; }
    }
}
