/*
 * Property bag for one queue entry: card and purse identifiers and counters, decimal amounts and
 * balances, state and type as int codes, nested Terminal, User and Account view models, and
 * creation and modification times.
 */
using System;
using ObviNix.Core.ViewModels.Base;

namespace SYDENO.ViewModels.Tordelia
{
    /// <summary>
    /// ViewModel de Queue, con las propiedades de la entidad.
    /// </summary>
    public class QueueVM : ViewModelBase
    {
        public string TicketGlobalNumber { get; set; }
        public long? LGID { get; set; }
        public string CardID { get; set; }
        public long SequentialCardNumber { get; set; }
        public string CardIssuer { get; set; }
        public string PurseID { get; set; }
        public long PurseTransactionCounter { get; set; }
        public decimal PurseBalance { get; set; }
        public decimal Amount { get; set; }
        public decimal PreviousBalance { get; set; }
        public int State { get; set; }
        public bool ShouldSynchronize { get; set; }
        /// <summary>
        /// Held as int; when DefaultMapper copies an enum here it goes through Convert.ChangeType,
        /// and copying back to an enum uses Enum.ToObject.
        /// </summary>
        public int QueueType { get; set; }
        public TerminalVM Terminal { get; set; }
        public UserVM User { get; set; }
        public AccountVM Account { get; set; }
        public string TransactionNumber { get; set; }
        public DateTime CreationDateTime { get; set; }
        public DateTime ModifyDateTime { get; set; }
        public string POSID { get; set; }
    }
}
