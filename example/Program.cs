/*
 * Runs the SYDENO local store from start to end as a console program and prints what each step
 * gets back. It first maps the ORM manager, ORM accessor, logger and application context
 * interfaces to classes and sets a log folder, all before the first adapter is created. It then
 * drives the param, log-on, terminal, user, account and queue adapters through the steps S1 to S6
 * in order. The later steps depend on the earlier ones: S4 uses the default terminal found in S3
 * and the user and account ids given at log-on. S6 uses the account from S4 and the queue ids from
 * S4.
 */
using System;
using System.IO;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using ObviNix.Common.Context;
using ObviNix.Common.DependencyInjection;
using ObviNix.Common.Log;
using ObviNix.Core.Common;
using ObviNix.Core.Common.Context;
using ObviNix.Core.Logger;
using ObviNix.Core.Service.Dalc.ORM;
using ObviNix.Core.ViewModels;
using SYDENO.AbstractEntities.Tordelia;
using SYDENO.Presentation.Adapter.Tordelia;
using SYDENO.Service.Dalc.ORM.Common.Tordelia;
using SYDENO.ViewModels.Tordelia;

namespace SydenoStoreExample
{
    /// <summary>
    /// Contexto de aplicacion del programa (alertas de las respuestas, usuario de los logs).
    /// </summary>
    public class StoreContext : ApplicationContextBase
    {
    }

    /// <summary>
    /// Uso del almacen local SYDENO: registra sus dependencias y recorre S1-S6 imprimiendo lo que vuelve.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            DIRegistratorEngine.Instance.RegisterType<IORMManager, TordeliaORMManager>();
            DIRegistratorEngine.Instance.RegisterType<IORMAccesor, ORMPortableAccesor>();
            DIRegistratorEngine.Instance.RegisterType<ILogger, FileLogger>();
            DIRegistratorEngine.Instance.RegisterType<IApplicationContextGeneric, StoreContext>();
            // Logs go to a SydenoStoreExample/logs folder under the system temp folder.
            LoggerContainer.Instance.SetConfiguracion(new LogConfig() { LogPath = Path.Combine(Path.GetTempPath(), "SydenoStoreExample", "logs") });

            // S1: abre o crea el almacen cifrado, actualiza el esquema y purga la cola vieja
            var paramAdapter = new ParamAdapter();
            paramAdapter.UpdateRepositorySchema();
            // The store file's path comes from the open session's connection. The cast throws
            // InvalidCastException if that connection is not an SQLiteConnection.
            string dbFile = ((SQLiteConnection)ORMManagerContainer.Instance.Session.Connection).FileName;
            byte[] head = new byte[16];
            // Reads at most the first 16 bytes. An unencrypted SQLite file starts with the ASCII
            // text "SQLite format 3", so any other start, including a file shorter than that
            // header, is reported as encrypted.
            using (var file = File.OpenRead(dbFile)) { file.Read(head, 0, head.Length); }
            bool plain = Encoding.ASCII.GetString(head).StartsWith("SQLite format 3");
            Console.WriteLine("S1 store: {0} ({1} bytes, {2})", dbFile, new FileInfo(dbFile).Length, plain ? "plain SQLite" : "encrypted");

            // S2: ids secuenciales
            long id1 = paramAdapter.GenerateEntityID().Result;
            // After two calls in a row, the counter is read back from the setting whose key is
            // EntityID. First throws InvalidOperationException if there is no such setting.
            long id2 = paramAdapter.GenerateEntityID().Result;
            var counter = paramAdapter.GetByCriteria(new MultipleDataRequestVM<ParamVM>() { Criteria = p => p.Key == "EntityID" }).ListResult.First();
            // The {4:s} format prints the timestamp in sortable form, yyyy-MM-ddTHH:mm:ss.
            Console.WriteLine("S2 ids: {0}, {1}; counter setting {2}={3} written {4:s}", id1, id2, counter.Key, counter.Value, counter.TimeStamp);

            // S3: log on de una terminal, un usuario y una cuenta
            var logOn = new LogOnVM() { ShouldPersistTerminal = true, TerminalID = 7, TerminalCode = "12-34", TerminalName = "Caja 7", UserID = 3, UserName = "operador", AccountID = 9, AccountName = "Sucursal Centro" };
            new LogOnAdapter().Add(new RequestVM<LogOnVM>() { Entity = logOn });
            var terminalAdapter = new TerminalAdapter();
            // Single throws InvalidOperationException unless exactly one stored terminal has
            // IsDefault set.
            var terminal = terminalAdapter.GetByCriteria(new MultipleDataRequestVM<TerminalVM>() { Criteria = t => t.IsDefault }).ListResult.Single();
            Console.WriteLine("S3 default terminal: {0} {1} '{2}'", terminal.EntityID, terminal.TerminalCode, terminal.TerminalName);

            // S4: encola una recarga y su anulacion, y actualiza la primera
            var queueAdapter = new QueueAdapter();
            // Uses the same ids, 3 and 9, that were passed in the log-on above.
            var user = new UserAdapter().GetByID(new SingleDataRequestVM() { ID = 3 }).Entity;
            var account = new AccountAdapter().GetByID(new SingleDataRequestVM() { ID = 9 }).Entity;
            // QueueType is stored as the int value of the enum, and the Result of Add is kept as
            // the row id for the later lookups and the delete. The annulment on the next line
            // carries no Account and no POSID, unlike this charge.
            long chargeID = queueAdapter.Add(new RequestVM<QueueVM>() { Entity = new QueueVM() { Terminal = terminal, User = user, Account = account, CardID = "04A1B2C3", POSID = "0001E240", Amount = 150.75m, QueueType = (int)QueueType.Charge, State = 1 } }).Result;
            long annulID = queueAdapter.Add(new RequestVM<QueueVM>() { Entity = new QueueVM() { Terminal = terminal, User = user, CardID = "04A1B2C3", Amount = 20m, QueueType = (int)QueueType.Annulement, State = 1 } }).Result;
            var charge = queueAdapter.GetByID(new SingleDataRequestVM() { ID = chargeID }).Entity;
            // TransactionNumber and TicketGlobalNumber were never set on the QueueVM that was
            // added, so the values printed here are the ones read back from the store.
            Console.WriteLine("S4 queued charge {0}: amount {1}, transaction {2}, ticket {3}", charge.EntityID, charge.Amount, charge.TransactionNumber, charge.TicketGlobalNumber);
            charge.State = 2;
            queueAdapter.Update(new RequestVM<QueueVM>() { Entity = charge });
            // The row is fetched again after Update, so the state and ModifyDateTime printed are
            // what the store holds, not what the local object holds.
            charge = queueAdapter.GetByID(new SingleDataRequestVM() { ID = chargeID }).Entity;
            Console.WriteLine("S4 updated charge {0}: state {1}, modified {2:s}", charge.EntityID, charge.State, charge.ModifyDateTime);

            // S5: totales
            Console.WriteLine("S5 totals: charges {0}, voided {1}", queueAdapter.GetChargeAmount().Result, queueAdapter.GetAnnuledChargeAmount().Result);

            // S6: lectura, consulta, modificacion y baja por los adaptadores genericos
            var accountAdapter = new AccountAdapter();
            // Changes the account object read in S4 and writes it back through a new adapter
            // instance. The GetAll listing below shows the stored CityName.
            account.CityName = "Rosario";
            accountAdapter.Update(new RequestVM<AccountVM>() { Entity = account });
            Console.WriteLine("S6 accounts: {0}", string.Join(", ", accountAdapter.GetAll().ListResult.Select(a => a.EntityID + " " + a.AccountName + " (" + a.CityName + ")")));
            Console.WriteLine("S6 users: {0}", string.Join(", ", new UserAdapter().GetAll().ListResult.Select(u => u.EntityID + " " + u.UserName)));
            Console.WriteLine("S6 settings: {0}", string.Join(", ", paramAdapter.GetAll().ListResult.Select(p => p.Key + "=" + p.Value)));
            // Count 1 with Offset 1 asks for one row after skipping one. For example, if the rows
            // that match are the charge and then the annulment in id order, the page holds only
            // the annulment.
            var page = queueAdapter.GetByCriteria(new MultipleDataRequestVM<QueueVM>() { Criteria = q => q.Terminal.EntityID == terminal.EntityID && q.EntityID >= chargeID, Count = 1, Offset = 1 });
            Console.WriteLine("S6 queue rows of terminal {0} from {1}, second page of 1: {2}", terminal.EntityID, chargeID, string.Join(", ", page.ListResult.Select(q => q.EntityID + " type " + q.QueueType)));
            // The count printed after the delete covers every queue row in the store, not only the
            // rows added in this run.
            queueAdapter.Delete(new SingleDataRequestVM() { ID = annulID });
            Console.WriteLine("S6 deleted queue row {0}; rows left: {1}", annulID, queueAdapter.GetAll().ListResult.Count);
            return 0;
        }
    }
}
