using System;
using System.Collections.Generic;
using System.Linq;
using ObviNix.Core.Common;

namespace ObviNix.Core.Service.Dalc.ORM
{
    /// <summary>
    /// Reads through stateless sessions, which skip the first-level cache and lazy loading.
    /// </summary>
    public class ORMStatelessAccesor
    {
        public static T GetByID<T>(Int64 ID)
            where T : class
        {
            try
            {
                // The stateless session is opened from the factory of the bound session, so it
                // uses its own connection.
                using (var stateless = ORMManagerContainer.Instance.Session.SessionFactory.OpenStatelessSession())
                {
                        var ise_getby = stateless.Get<T>(ID);
                        return ise_getby;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Closes the bound session after every call, so any open unit of work on this
                // context loses its session.
                ORMManagerContainer.Instance.Session.Close();
            }
        }

        public static List<T> GetAll<T>(Int64 ID)
            where T : class
        {
            try
            {
                using (var stateless = ORMManagerContainer.Instance.Session.SessionFactory.OpenStatelessSession())
                {
                        // The ID parameter is not used; all rows of T are returned.
                        var ise_getall = stateless.QueryOver<T>()
                            .List<T>()
                            .ToList<T>();
                        return ise_getall;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                ORMManagerContainer.Instance.Session.Close();
            }
        }

        public static List<T> GetByCriteria<T>(Int64 ID)
            where T : class
        {
            try
            {
                using (var stateless = ORMManagerContainer.Instance.Session.SessionFactory.OpenStatelessSession())
                {
                        var ise_getbycriteria = stateless.QueryOver<T>()
                            .List<T>()
                            .ToList<T>();
                        return ise_getbycriteria;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                ORMManagerContainer.Instance.Session.Close();
            }
        }

    }
}
