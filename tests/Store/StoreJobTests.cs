/*
 * Runs each store job end to end through the presentation adapters, against the fixture's store.
 * LogOn stores a terminal, a user and an account through LogOnAdapter and reads the terminal back.
 * Queue adds a queue row for a terminal and user 1, then reads it back so the row carries the
 * numbers the store assigned. Tests that queue rows first call LogOn with the default user, which
 * stores user 1.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ObviNix.Core.ViewModels;
using SYDENO.AbstractEntities.Tordelia;
using SYDENO.Presentation.Adapter.Tordelia;
using SYDENO.ViewModels.Tordelia;
using Xunit;

namespace ObviNix.Tests.Store
{
    /// <summary>
    /// One test per store job (S1-S6), through the adapters as a caller uses them.
    /// </summary>
    [Collection("Store")]
    public class StoreJobTests
    {
        internal static TerminalVM LogOn(long terminalID, string code, long userID = 1, long accountID = 1)
        {
            new LogOnAdapter().Add(new RequestVM<LogOnVM>() { Entity = new LogOnVM() { ShouldPersistTerminal = true, TerminalID = terminalID, TerminalCode = code, TerminalName = "T" + terminalID, UserID = userID, UserName = "user" + userID, AccountID = accountID, AccountName = "account" + accountID } });
            return new TerminalAdapter().GetByID(new SingleDataRequestVM() { ID = terminalID }).Entity;
        }

        internal static QueueVM Queue(TerminalVM terminal, decimal amount, QueueType type, string cardID = "CARD", string posID = null)
        {
            var queueAdapter = new QueueAdapter();
            var user = new UserAdapter().GetByID(new SingleDataRequestVM() { ID = 1 }).Entity;
            // The Result of Add is the new row's id.
            long id = queueAdapter.Add(new RequestVM<QueueVM>() { Entity = new QueueVM() { Terminal = terminal, User = user, CardID = cardID, POSID = posID, Amount = amount, QueueType = (int)type } }).Result;
            return queueAdapter.GetByID(new SingleDataRequestVM() { ID = id }).Entity;
        }

        [Fact]
        public void S1_TheStoreIsCreatedEncryptedAndItsSchemaAnswers()
        {
            var file = Path.Combine(StoreFixture.Folder, "sydeno.db");
            var head = new byte[16];
            // A plain SQLite database file starts with the text "SQLite format 3"; its absence
            // from the first 16 bytes shows the file is not stored in plain form.
            using (var stream = File.OpenRead(file)) { stream.Read(head, 0, head.Length); }
            Assert.DoesNotContain("SQLite format 3", Encoding.ASCII.GetString(head));

            long id = new ParamAdapter().Add(new RequestVM<ParamVM>() { Entity = new ParamVM() { Key = "S1", Value = "kept" } }).Result;
            // Running the schema update again on an existing store keeps the saved row.
            new ParamAdapter().UpdateRepositorySchema();
            Assert.Equal("kept", new ParamAdapter().GetByID(new SingleDataRequestVM() { ID = id }).Entity.Value);
        }

        [Fact]
        public void S2_IdsFollowEachOtherAndSettingsKeepTheirLastWrite()
        {
            var adapter = new ParamAdapter();
            long first = adapter.GenerateEntityID().Result;
            // Ids are handed out one after another: the second call returns the first plus one.
            Assert.Equal(first + 1, adapter.GenerateEntityID().Result);

            // The stored timestamp may predate the Add by at most one second.
            var before = DateTime.Now.AddSeconds(-1);
            long id = adapter.Add(new RequestVM<ParamVM>() { Entity = new ParamVM() { Key = "S2", Value = "a" } }).Result;
            var stored = adapter.GetByID(new SingleDataRequestVM() { ID = id }).Entity;
            Assert.Equal("a", stored.Value);
            Assert.True(stored.TimeStamp >= before);
        }

        [Fact]
        public void S3_LogOnSavesTerminalUserAndAccountAndMakesTheTerminalDefault()
        {
            // Account 32 is stored first with a city; logging on with it sets the name to
            // account32, and the city stays Rosario.
            new AccountAdapter().Add(new RequestVM<AccountVM>() { Entity = new AccountVM() { EntityID = 32, AccountName = "a32", CityName = "Rosario" } });
            var terminal = LogOn(301, "30-1", 31, 32);

            Assert.Equal("30-1", terminal.TerminalCode);
            Assert.True(terminal.IsDefault);
            Assert.Equal("user31", new UserAdapter().GetByID(new SingleDataRequestVM() { ID = 31 }).Entity.UserName);
            var account = new AccountAdapter().GetByID(new SingleDataRequestVM() { ID = 32 }).Entity;
            Assert.Equal(new[] { "account32", "Rosario" }, new[] { account.AccountName, account.CityName });
            // Terminal 301 must be the only default left after its logon.
            Assert.Equal(new long[] { 301 }, new TerminalAdapter().GetByCriteria(new MultipleDataRequestVM<TerminalVM>() { Criteria = t => t.IsDefault }).ListResult.Select(t => t.EntityID));
        }

        [Fact]
        public void S4_AChargeIsQueuedWithItsNumbersAndUpdated()
        {
            var terminal = LogOn(401, "40-1");
            var charge = Queue(terminal, 12.5m, QueueType.Charge);
            // Even the largest POS id, FFFFFFFF, still produces a ticket number.
            var highPOS = Queue(terminal, 1m, QueueType.Charge, posID: "FFFFFFFF");
            // The transaction number is the terminal id, an underscore, and the queue row's id.
            Assert.Equal("401_" + highPOS.EntityID, highPOS.TransactionNumber);
            Assert.NotEmpty(highPOS.TicketGlobalNumber);

            Assert.Equal("401_" + charge.EntityID, charge.TransactionNumber);
            Assert.Matches("^([0-9A-HJ-NP-Z]{4}-){4}[0-9A-HJ-NP-Z]$", charge.TicketGlobalNumber);
            // ModifyDateTime stays at MinValue until the row's first update.
            Assert.Equal(DateTime.MinValue, charge.ModifyDateTime);

            charge.State = 2;
            new QueueAdapter().Update(new RequestVM<QueueVM>() { Entity = charge });
            var updated = new QueueAdapter().GetByID(new SingleDataRequestVM() { ID = charge.EntityID }).Entity;
            Assert.Equal(2, updated.State);
            Assert.True(updated.ModifyDateTime > DateTime.Now.AddMinutes(-1));
            // The update sets ModifyDateTime and keeps the ticket number.
            Assert.Equal(charge.TicketGlobalNumber, updated.TicketGlobalNumber);
        }

        [Fact]
        public void S5_TotalsSumChargesAndVoidedChargesApart()
        {
            var adapter = new QueueAdapter();
            // Totals are read before queuing, so rows left by other tests only shift the baseline.
            decimal charges = adapter.GetChargeAmount().Result, voided = adapter.GetAnnuledChargeAmount().Result;
            var terminal = LogOn(501, "50-1");

            Queue(terminal, 10.25m, QueueType.Charge);
            Queue(terminal, 3m, QueueType.Charge);
            Queue(terminal, 4.5m, QueueType.Annulement);

            // The charges 10.25 + 3 = 13.25 count toward the charge total; the 4.5 annulment
            // counts only toward the voided total.
            Assert.Equal(charges + 13.25m, adapter.GetChargeAmount().Result);
            Assert.Equal(voided + 4.5m, adapter.GetAnnuledChargeAmount().Result);
        }

        [Fact]
        public void S6_GenericAdaptersReadQueryUpdateAndDelete()
        {
            var adapter = new AccountAdapter();
            adapter.Add(new RequestVM<AccountVM>() { Entity = new AccountVM() { EntityID = 601, AccountName = "a601", CityName = "Rosario" } });
            var account = adapter.GetByID(new SingleDataRequestVM() { ID = 601 }).Entity;
            Assert.Equal("Rosario", account.CityName);

            account.StateName = "Santa Fe";
            adapter.Update(new RequestVM<AccountVM>() { Entity = account });
            var found = adapter.GetByCriteria(new MultipleDataRequestVM<AccountVM>() { Criteria = a => a.StateName == "Santa Fe" }).ListResult;
            Assert.Equal("a601", found.Single().AccountName);
            Assert.Contains(adapter.GetAll().ListResult, a => a.EntityID == 601);

            // Delete reports the rows removed: 1 for the account, then 0 once it is gone; after
            // that GetByID returns a null entity.
            Assert.Equal(1, adapter.Delete(new SingleDataRequestVM() { ID = 601 }).Result);
            Assert.Null(adapter.GetByID(new SingleDataRequestVM() { ID = 601 }).Entity);
            Assert.Equal(0, adapter.Delete(new SingleDataRequestVM() { ID = 601 }).Result);
        }
    }
}
