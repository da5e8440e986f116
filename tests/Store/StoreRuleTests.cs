/*
 * Tests the rules behind the store jobs with the LogOn and Queue helpers. It covers how a ticket
 * number and its check symbol are built, and which queue rows get a ticket. It also covers how
 * TerminalLogic.SetDefault moves the default flag, how the id counter parameter restarts, which
 * rows a schema update purges and logs, and how Count and Offset page a query.
 */
using System;
using System.IO;
using System.Threading;
using System.Linq;
using System.Numerics;
using ObviNix.Core.Service.Dalc.ORM;
using ObviNix.Core.ViewModels;
using SYDENO.AbstractEntities.Tordelia;
using SYDENO.Presentation.Adapter.Tordelia;
using SYDENO.Service.Logic.Tordelia;
using SYDENO.ViewModels.Tordelia;
using Xunit;
using static ObviNix.Tests.Store.StoreJobTests;

namespace ObviNix.Tests.Store
{
    /// <summary>
    /// The rules the store jobs rest on: ticket and transaction numbers, the default terminal, ids,
    /// the purge of stale queue rows and paged criteria queries.
    /// </summary>
    [Collection("Store")]
    public class StoreRuleTests
    {
        private const string DIGITS = "0123456789ABCDEFGHJKLMNPQRSTUVWXYZ";

        [Fact]
        public void TheTicketNumberEncodesTimeDayPosAmountAndIdWithACheckDigit()
        {
            var charge = Queue(LogOn(101, "10-1"), 1234.99m, QueueType.Charge, posID: "00003039");

            var parts = charge.TicketGlobalNumber.Split('-');
            Assert.Equal(new[] { 4, 4, 4, 4, 1 }, parts.Select(p => p.Length));
            var code = string.Concat(parts);
            // The last symbol is chosen so that the values of all 17 symbols sum to 33 modulo 34.
            Assert.Equal(33, code.Sum(c => DIGITS.IndexOf(c)) % 34);

            BigInteger value = 0;
            // The first 16 symbols, read as a base-34 number, give back a decimal digit string.
            foreach (char c in code.Substring(0, 16)) value = value * 34 + DIGITS.IndexOf(c);
            var created = charge.CreationDateTime;
            var id = charge.EntityID.ToString().PadLeft(3, '0');
            // The expected digits are the creation time as HHmm and the days since a fixed day.
            // Then come 12345 for POS 00003039 read as hexadecimal, and 1234 for the whole part of
            // 1234.99. Last are the final three digits of the zero-padded id.
            var expected = created.ToString("HHmm") + (created.Date - new DateTime(2002, 12, 31)).TotalDays + "12345" + "1234" + id.Substring(id.Length - 3);
            Assert.Equal(BigInteger.Parse(expected), value);
        }

        [Fact]
        public void OnlyChargesGetATicketAKeptOneStaysAndANegativeAmountGivesNone()
        {
            var terminal = LogOn(102, "10-2");
            var queueAdapter = new QueueAdapter();
            var user = new UserAdapter().GetByID(new SingleDataRequestVM() { ID = 1 }).Entity;
            // A charge added with its own ticket number keeps it instead of getting a generated
            // one.
            long kept = queueAdapter.Add(new RequestVM<QueueVM>() { Entity = new QueueVM() { Terminal = terminal, User = user, CardID = "C", Amount = 5, QueueType = (int)QueueType.Charge, TicketGlobalNumber = "GIVEN" } }).Result;

            Assert.Equal("GIVEN", queueAdapter.GetByID(new SingleDataRequestVM() { ID = kept }).Entity.TicketGlobalNumber);
            Assert.Null(Queue(terminal, 5, QueueType.Annulement).TicketGlobalNumber);
            // An annulment gets no ticket at all (null), while a negative charge gets an empty
            // string.
            Assert.Equal(string.Empty, Queue(terminal, -5, QueueType.Charge).TicketGlobalNumber);
        }

        [Fact]
        public void SetDefaultIgnoresAMissingOrDefaultTerminalAndClearsTheOthers()
        {
            var terminals = new TerminalAdapter();
            LogOn(201, "20-1");
            // Adding terminal 202 with IsDefault set does not clear 201, so two defaults exist
            // before SetDefault runs.
            terminals.Add(new RequestVM<TerminalVM>() { Entity = new TerminalVM() { EntityID = 202, TerminalCode = "20-2", IsDefault = true } });
            terminals.Add(new RequestVM<TerminalVM>() { Entity = new TerminalVM() { EntityID = 203, TerminalCode = "20-3" } });
            Func<long[]> defaults = () => terminals.GetByCriteria(new MultipleDataRequestVM<TerminalVM>() { Criteria = t => t.IsDefault }).ListResult.Select(t => t.EntityID).OrderBy(t => t).ToArray();

            SetDefault(201);
            // SetDefault on an already-default terminal and on the missing id 299 changes nothing,
            // so both defaults remain.
            SetDefault(299);
            Assert.Equal(new long[] { 201, 202 }, defaults());

            // Setting 203 clears the flag on every other terminal and leaves 203 as the only
            // default.
            SetDefault(203);
            Assert.Equal(new long[] { 203 }, defaults());
        }

        /// <summary>
        /// Wraps the logic call in a unit of work and commits it before the next query reads the
        /// flags.
        /// </summary>
        private static void SetDefault(long terminalID)
        {
            using (var uow = new UnitOfWork())
            {
                new TerminalLogic().SetDefault(terminalID);
                uow.Commit();
            }
        }

        [Fact]
        public void TheFirstIdIsOneAndEachNextFollows()
        {
            var adapter = new ParamAdapter();
            // The id counter is the param whose Key is EntityID; deleting it makes numbering start
            // again at 1.
            foreach (var counter in adapter.GetByCriteria(new MultipleDataRequestVM<ParamVM>() { Criteria = p => p.Key == "EntityID" }).ListResult)
            {
                adapter.Delete(new SingleDataRequestVM() { ID = counter.EntityID });
            }

            Assert.Equal(1, adapter.GenerateEntityID().Result);
            Assert.Equal(2, adapter.GenerateEntityID().Result);
            // The counter's Value holds the last id handed out.
            Assert.Equal("2", adapter.GetByCriteria(new MultipleDataRequestVM<ParamVM>() { Criteria = p => p.Key == "EntityID" }).ListResult.Single().Value);
        }

        [Fact]
        public void TheSchemaUpdatePurgesRowsWithoutCardAndChargesWithoutTicket()
        {
            var terminal = LogOn(103, "10-3");
            var queueAdapter = new QueueAdapter();
            var noCard = Queue(terminal, 1, QueueType.Annulement, cardID: null);
            var noTicket = Queue(terminal, 2, QueueType.Charge);
            // Clearing the ticket through Update leaves a charge without a ticket for the purge to
            // find.
            noTicket.TicketGlobalNumber = null;
            queueAdapter.Update(new RequestVM<QueueVM>() { Entity = noTicket });
            var voided = Queue(terminal, 3, QueueType.Annulement);
            var charge = Queue(terminal, 4, QueueType.Charge);

            new ParamAdapter().UpdateRepositorySchema();

            Func<QueueVM, bool> stays = q => queueAdapter.GetByID(new SingleDataRequestVM() { ID = q.EntityID }).Entity != null;
            // The purge removes the annulment with no card and the charge with no ticket, and
            // keeps the other two rows.
            Assert.Equal(new[] { false, false, true, true }, new[] { noCard, noTicket, voided, charge }.Select(stays));
            Func<string> log = () => string.Concat(Directory.GetFiles(Path.Combine(StoreFixture.Folder, "logs")).Select(File.ReadAllText));
            // Polls the log files for up to 5000 ms until the purged charge shows up with its id
            // and amount.
            Assert.True(SpinWait.SpinUntil(() => log().Contains("QueueID=" + noTicket.EntityID + ", Importe=2"), 5000));
        }

        [Fact]
        public void ACriteriaQueryPagesWithCountAndOffset()
        {
            var users = new UserAdapter();
            for (long id = 801; id <= 805; id++)
            {
                users.Add(new RequestVM<UserVM>() { Entity = new UserVM() { EntityID = id, UserName = "u" + id } });
            }

            var page = users.GetByCriteria(new MultipleDataRequestVM<UserVM>() { Criteria = u => u.EntityID > 800 && u.EntityID < 806, Count = 2, Offset = 1 });

            // Ids 801 to 805 match; Offset 1 skips 801 and Count 2 takes the next two, in id
            // order.
            Assert.Equal(new[] { "u802", "u803" }, page.ListResult.Select(u => u.UserName));
        }
    }
}
