/*
 * Reads entities through short-lived NHibernate stateless sessions opened from the current
 * session's factory, so results bypass the first-level cache and change tracking. Reaching the
 * factory through ORMManagerContainer.Instance.Session binds a session as a side effect. Each
 * method therefore first notes whether a session was already bound, and in finally closes only the
 * session it caused. Each stateless session is disposed by its using block after the result has
 * been read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Context;
using ObviNix.Core.Common;

namespace ObviNix.Core.Service.Dalc.ORM
{
    public class ORMStatelessAccesor
    {
        /// <summary>
        /// Get returns null when no row has this ID.
        /// </summary>
        public static T GetByID<T>(Int64 ID)
            where T : class
        {
            bool bound = HasBoundSession();
            try
            {
                using (var stateless = ORMManagerContainer.Instance.Session.SessionFactory.OpenStatelessSession())
                {
                        return stateless.Get<T>(ID);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Closes and unbinds only the session that this call bound, so the next access
                // binds an open one.
                if (!bound)
                    ORMManagerContainer.Instance.CloseSession();
            }
        }

        /// <summary>
        /// List builds the full result before the using block disposes the stateless session, so
        /// the caller gets loaded entities rather than a pending query.
        /// </summary>
        public static List<T> GetAll<T>(Int64 ID)
            where T : class
        {
            bool bound = HasBoundSession();
            try
            {
                using (var stateless = ORMManagerContainer.Instance.Session.SessionFactory.OpenStatelessSession())
                {
                        return stateless.QueryOver<T>()
                            .List<T>()
                            .ToList<T>();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (!bound)
                    ORMManagerContainer.Instance.CloseSession();
            }
        }

        public static List<T> GetByCriteria<T>(Int64 ID)
            where T : class
        {
            bool bound = HasBoundSession();
            try
            {
                using (var stateless = ORMManagerContainer.Instance.Session.SessionFactory.OpenStatelessSession())
                {
                        return stateless.QueryOver<T>()
                            .List<T>()
                            .ToList<T>();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (!bound)
                    ORMManagerContainer.Instance.CloseSession();
            }
        }

        /// <summary>
        /// A session already bound (such as a unit of work's) belongs to its caller and stays open.
        /// </summary>
        private static bool HasBoundSession()
        {
            // The cast requires the container's manager to derive from ORMManagerBase, whose
            // SessionFactory is internal; any other manager type makes it throw
            // InvalidCastException.
            return CurrentSessionContext.HasBind(((ORMManagerBase)ORMManagerContainer.Instance).SessionFactory);
        }
    }
}
