/*
 * Wraps one Npgsql command that has its own freshly opened connection and, on request, its own
 * transaction, apart from the shared connection used by DalcBase helpers. The constructor opens
 * the connection, then begins the transaction, then builds the command, so the command can be
 * bound to both. Dispose releases the command and connection, committing the transaction first
 * when one was used. AssociateAnotherCommand lets further commands run on the same connection and
 * transaction.
 */
using System;
using System.Collections.Generic;
using Npgsql;
using System.Data;
using ObviNix.Core.Cross;

namespace ObviNix.Core.Service.Dalc
{
    public class IndependentNpgCommand : IDisposable
    {
        private string conString;
        private string ConStringAccesor
        {
            get
            {
                if (conString == null || conString == string.Empty)
                {
                        conString = ConnectionStringManager.GetPostgreSQL().ToString();
                    
                }
                return conString;
            }
        }
        /// <summary>
        /// Applied as the command's CommandTimeout, which ADO.NET counts in seconds, when a
        /// transaction is used and no timeout is supplied.
        /// </summary>
        public const int TRANSACTION_DEFAULT_TIMEOUT = 30;

        protected CommandType CommandType;
        protected IsolationLevel TransactionIsolationLevel;
        protected string CommandText;

        private bool UseTransaction;
        private int TimeOut;

        public NpgsqlCommand Command { get; set; }
        public NpgsqlConnection Connection { get; set; }
        public NpgsqlTransaction Transaction { get; set; }

        public IndependentNpgCommand(CommandType type, string commandText, bool? useTransaction = false, int? transactionTimeOut = TRANSACTION_DEFAULT_TIMEOUT
            , IsolationLevel? isolationLevel = IsolationLevel.ReadUncommitted)
        {
            this.CommandType = type;
            this.CommandText = commandText;

            // A null useTransaction counts as false.
            this.UseTransaction = useTransaction.GetValueOrDefault();

            CreateConnection();

            if (useTransaction.HasValue && useTransaction.Value)
            {
                // TimeOut and the isolation level are set only in the transaction case; without a
                // transaction, the command keeps the provider's default timeout.
                this.TimeOut = transactionTimeOut.HasValue ? transactionTimeOut.Value : TRANSACTION_DEFAULT_TIMEOUT;
                this.TransactionIsolationLevel = isolationLevel.HasValue ? (IsolationLevel)isolationLevel : IsolationLevel.ReadUncommitted;
                CreateTransaction();
            }

            CreateCommand();
        }

        public void Dispose()
        {
            // The transaction is committed on every dispose where UseTransaction is set, with no
            // rollback path here, and the finally block still disposes the connection if the
            // commit throws.
            this.Command.Dispose();
            try
            {
                if (UseTransaction)
                {
                    this.Transaction.Commit();
                    this.Transaction.Dispose();
                }
            }
            finally
            {
                this.Connection.Dispose();
            }
        }

        private void CreateCommand()
        {
            this.Command = new NpgsqlCommand();
            this.Command.CommandType = CommandType;
            this.Command.CommandText = CommandText;

            this.Command.Connection = Connection;

            if (UseTransaction)
            {
                this.Command.Transaction = Transaction;
                this.Command.CommandTimeout = TimeOut;
            }
        }

        private void CreateConnection()
        {
            this.Connection = new NpgsqlConnection(ConStringAccesor);
            this.Connection.Open();
        }

        private void CreateTransaction()
        {
            this.Transaction = Connection.BeginTransaction(TransactionIsolationLevel);
        }

        public void AssociateAnotherCommand(NpgsqlCommand cmd)
        {
            // The caller keeps ownership of cmd, so Dispose here does not dispose it.
            cmd.Connection = this.Connection;
            if (UseTransaction)
            {
                cmd.Transaction = this.Transaction;
            }
        }
    }
}
