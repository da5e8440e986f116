/*
 * Builds an NHibernate session factory for PostgreSQL from the connection string and mapping
 * assembly that a subclass supplies, then manages one current session per context. The constructor
 * builds the factory. Session binds a session on first use and returns it; BindSession opens it
 * with FlushMode.Never, so only explicit Flush calls write. CloseSession unbinds and disposes it.
 * Whether a web request is present picks web-request or thread-static session scope.
 */
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using ObviNix.Core.Common;
using NHibernate;
using NHibernate.Context;
using NHibernate.Event;
using System;
using System.Reflection;
using System.Data;

namespace ObviNix.Core.Service.Dalc.ORM
{
    public abstract class ORMManagerBase : IORMManager
    {
        protected ISessionFactory sessionFactory;
        private static ORMInterceptor NHibernateInterceptor;

        protected abstract string GetConnectionString();
        protected abstract Assembly GetAssemblyMappings();

        /// <summary>
        /// True when NHibernate's reflective lookup of the current HTTP context finds one, that is,
        /// inside a web request.
        /// </summary>
        public Boolean IsWebContext
        {
            get
            {
                return NHibernate.Context.ReflectiveHttpContext.HttpContextCurrentGetter() != null;
            }
        }

        /// <summary>
        /// SetSessionFactory is virtual and runs here, before any subclass constructor body, so an
        /// override and the abstract getters it calls cannot rely on fields a subclass constructor
        /// sets.
        /// </summary>
        protected ORMManagerBase()
        {
            SetSessionFactory();
        }

        /// <summary>
        /// The web check happens once, while the factory is built, and fixes the session context
        /// for the factory's whole lifetime.
        /// </summary>
        protected virtual void SetSessionFactory()
        {
            this.sessionFactory = this.IsWebContext
                ? Fluently.Configure()
                    .CurrentSessionContext<WebSessionContext>()
                    .Database(PostgreSQLConfiguration.Standard.ConnectionString(GetConnectionString()))
                    .Mappings(m => m.FluentMappings.AddFromAssembly(GetAssemblyMappings()))
                    .BuildSessionFactory()
                : Fluently.Configure()
                    .CurrentSessionContext<ThreadStaticSessionContext>()
                    .Database(PostgreSQLConfiguration.Standard.ConnectionString(GetConnectionString()))
                    .Mappings(m => m.FluentMappings.AddFromAssembly(GetAssemblyMappings()))
                    .BuildSessionFactory();
        }

        internal ISessionFactory SessionFactory
        {
            get { return this.sessionFactory; }
        }

        public ISession Session
        {
            get
            {
                // Binding first lets GetCurrentSession succeed even when no session has yet been
                // opened in this context.
                BindSession();
                return this.SessionFactory.GetCurrentSession();
            }
        }

        /// <summary>
        /// Does nothing when no session is bound, so calling it twice is harmless.
        /// </summary>
        public void CloseSession()
        {
            if (CurrentSessionContext.HasBind(SessionFactory))
                CurrentSessionContext.Unbind(SessionFactory).Dispose();
        }

        /// <summary>
        /// GetCurrentSession needs a bound session, so call this after BindSession, as UnitOfWork
        /// does.
        /// </summary>
        public T GetConnection<T>()
            where T : IDbConnection
        {
            return (T)(IDbConnection)this.SessionFactory.GetCurrentSession().Connection;
        }

        public void BindSession()
        {
            if (!CurrentSessionContext.HasBind(this.SessionFactory))
            {
                CurrentSessionContext.Bind(this.SessionFactory.OpenSession());
                // Reading this.Session re-enters BindSession, which now finds the bound session
                // and returns, so there is no loop.
                this.Session.FlushMode = FlushMode.Never; 
            }
        }
    }
}
