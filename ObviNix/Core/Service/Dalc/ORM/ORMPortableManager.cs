/*
 * Replaces the PostgreSQL factory with one for a password-protected SQLite file whose path and
 * password come from the subclass. The connection string adds WAL journaling and a busy timeout.
 * The configuration keeps one connection per session until the session closes. While the
 * configuration is built, BuildSchema creates the file and its full schema when the file is
 * missing. It updates an existing schema only when UpdateSchema is overridden to true.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using FluentNHibernate;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Context;
using NHibernate.Tool.hbm2ddl;

namespace ObviNix.Core.Service.Dalc.ORM
{
    public abstract class ORMPortableManager : ORMManagerBase
    {
        /// <summary>
        /// Seeds the builder; DataSource and Password are then set again through properties, which
        /// overwrite the values parsed from the formatted text.
        /// </summary>
        private const string CONN_STR_FORMAT = "Data Source={0};Version=3;Password={1};";

        protected abstract string GetDBFilePath();
        protected abstract string GetPwd();

        protected virtual bool UpdateSchema { get { return false; } }

        public ORMPortableManager()
            : base()
        {

        }
        
        protected override void SetSessionFactory()
        {
            var configuration = Fluently.Configure()
                .CurrentSessionContext<ThreadStaticSessionContext>()
                .Database(SQLiteConfiguration.Standard
                    .ConnectionString(GetConnectionString())
                    .IsolationLevel(IsolationLevel.ReadCommitted))
                .Mappings(m => m.FluentMappings.AddFromAssembly(GetAssemblyMappings()))
                // The session keeps one SQLite connection, which joins the ambient transaction itself
                // (UnitOfWork enlists it).
                .ExposeConfiguration(c => c.SetProperty(NHibernate.Cfg.Environment.TransactionStrategy, typeof(NHibernate.Transaction.AdoNetTransactionFactory).AssemblyQualifiedName)
                    .SetProperty(NHibernate.Cfg.Environment.ReleaseConnections, "on_close"))
                .ExposeConfiguration(BuildSchema)
                .BuildConfiguration();

            this.sessionFactory = configuration.BuildSessionFactory();
        }

        /// <summary>
        /// Used as the SQLite busy timeout in milliseconds: 10000 lets a call wait up to ten
        /// seconds on a locked database before failing.
        /// </summary>
        protected virtual Int32 BusyTimeout
        {
            get
            {
                return 10000;
            }
        }

        protected override string GetConnectionString()
        {
            var dataSource = GetDBFilePath();
            var pwd = GetPwd();

            SQLiteConnectionStringBuilder connectionStringBuilder = new SQLiteConnectionStringBuilder(string.Format(CONN_STR_FORMAT, dataSource, pwd))
            {
                DataSource = dataSource,
                Password = pwd
            };
            connectionStringBuilder.BusyTimeout = this.BusyTimeout;
            // WAL journaling lets readers proceed while one writer holds the database.
            connectionStringBuilder.JournalMode = SQLiteJournalModeEnum.Wal;            
            
            return connectionStringBuilder.ToString();
        }

        /// <summary>
        /// Runs through ExposeConfiguration before the factory exists, using connections from the
        /// configuration, and chooses create or update by whether the file exists yet.
        /// </summary>
        private void BuildSchema(NHibernate.Cfg.Configuration config)
        {
            var dataSource = GetDBFilePath();
            if (!File.Exists(dataSource))
            {
                var directory = Path.GetDirectoryName(dataSource);
                // A bare file name has no directory part; it lives in the working directory.
                if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // Execute(true, true, false) writes the DDL to the console and runs it against the
                // database, which creates the file; nothing is only dropped.
                SchemaExport export = new SchemaExport(config);
                export.SetDelimiter(";");
                export.Execute(true, true, false);
            }
            else if (this.UpdateSchema)
            {
                // SchemaUpdate adds missing tables and columns to the existing file and echoes its
                // script.
                new SchemaUpdate(config).Execute(true, true);
            }
        }
    }
}
