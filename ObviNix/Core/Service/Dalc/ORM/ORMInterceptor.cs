/*
 * Intercepts each SQL statement NHibernate prepares and returns it unchanged through the empty
 * base interceptor.
 */
using NHibernate.SqlCommand;

namespace ObviNix.Core.Service.Dalc.ORM
{
    public class ORMInterceptor : NHibernate.EmptyInterceptor
    {
        public override SqlString OnPrepareStatement(SqlString sql)
        { 
            return base.OnPrepareStatement(sql);
        }
    }
}
