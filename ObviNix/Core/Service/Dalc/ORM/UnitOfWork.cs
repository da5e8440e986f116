/*
 * Groups data work into one System.Transactions scope and a bound NHibernate session. The
 * constructor optionally opens a TransactionScope, then binds the session and enlists its
 * connection in the ambient transaction. Commit marks the scope complete, and disposing the unit
 * ends the transaction. Outside a web request, or when asked, both Commit and Dispose close the
 * session; the second close does nothing because nothing is still bound.
 */
using System;
using System.Data.Common;
using System.Transactions;
using ObviNix.Core.Common;

namespace ObviNix.Core.Service.Dalc.ORM
{
    public class UnitOfWork : IDisposable
    {
        private bool disposed;

        private TransactionScope TransactionScope { get; set; }

        private Int32 TimeOut { get; set; }

        private bool CloseConnectionOnFinish { get; set; }

        private IsolationLevel IsolationLevel { get; set; }

        /// <summary>
        /// With no param the defaults are a transaction, a 60-second timeout, a session kept open
        /// in web requests, and ReadCommitted isolation.
        /// </summary>
        public UnitOfWork(UnitOfWorkParam param = null)
        {
            if (param == null)
            {
                param = new UnitOfWorkParam(true, 60, false);
            }

            this.TimeOut = param.TransactionTimeOut;
            this.CloseConnectionOnFinish = param.CloseConnectionOnFinish;
            this.IsolationLevel = param.IsolationLevel;

            // The scope must exist before BeginConnection so Transaction.Current is set when the
            // connection enlists.
            if (param.UseTransaction)
                this.BeginTransactionContext();
            this.BeginConnection();
        }

        private void BeginTransactionContext()
        {
            // TimeOut is whole seconds: 60 becomes a TimeSpan of one minute.
            var transactionOptions = new TransactionOptions
            {
                IsolationLevel = this.IsolationLevel, 
                Timeout = new TimeSpan(0, 0, this.TimeOut)
            };
            
            // Required joins an ambient transaction that already exists instead of starting a new
            // one, so nested units share one transaction.
            this.TransactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions);
        }

        private void BeginConnection()
        {
            ORMManagerContainer.Instance.BindSession();
            if (TransactionScope != null)
                ORMManagerContainer.Instance.GetConnection<DbConnection>()
                    .EnlistTransaction(System.Transactions.Transaction.Current);
        }

        /// <summary>
        /// Complete only marks the scope; the transaction commits when Dispose ends it, so Commit
        /// must be followed by Dispose, as a using block does.
        /// </summary>
        public void Commit()
        {
            if (TransactionScope != null)
                TransactionScope.Complete();
            if (!ORMManagerContainer.Instance.IsWebContext || this.CloseConnectionOnFinish)
                ORMManagerContainer.Instance.CloseSession();
        }

        public static UnitOfWork Create()
        {
            return new UnitOfWork();
        }


        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Disposing a scope that was never completed rolls the transaction back, so
                // skipping Commit undoes all work. The session is closed as Commit closes it.
                if (disposing)
                {
                    if (this.TransactionScope != null)
                        this.TransactionScope.Dispose();
                    if (!ORMManagerContainer.Instance.IsWebContext || this.CloseConnectionOnFinish)
                        ORMManagerContainer.Instance.CloseSession();
                }
            }
            // Set after the first call, so a second Dispose does nothing.
            this.disposed = true;
        }

        public void Dispose()
        {
            this.Dispose(true);
        }
    }

    /// <summary>
    /// Options for one UnitOfWork; IsolationLevel is the System.Transactions enum that
    /// TransactionOptions takes, defaulting to ReadCommitted.
    /// </summary>
    public class UnitOfWorkParam
    {
        public bool UseTransaction { get; set; }

        public Int32 TransactionTimeOut { get; set; }
        
        public bool CloseConnectionOnFinish { get; set; }

        public IsolationLevel IsolationLevel { get; set; }

        public UnitOfWorkParam(bool useTransaction = true, Int32 transactionTimeOut = 60, 
            bool CloseConnectionOnFinish = false, IsolationLevel isolationLevel = IsolationLevel.ReadCommitted)
        {
            this.UseTransaction = useTransaction;
            this.TransactionTimeOut = transactionTimeOut;
            this.CloseConnectionOnFinish = CloseConnectionOnFinish;
            this.IsolationLevel = isolationLevel;
        }
    }
}
