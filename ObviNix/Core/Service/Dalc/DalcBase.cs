/*
 * Provides a generic base repository over PostgreSQL. Query methods pass expression criteria to
 * ORMAccesorContainer.Instance, and most of them first AND in an Active == true check. Writes go
 * to that same accessor as insert-or-update, update and logical delete. Derived classes also get
 * helpers that build Npgsql stored-procedure or text commands on the connection supplied by
 * ORMManagerContainer.Instance. Wrappers run those commands as reader, non-query or scalar calls
 * after a caller-supplied action adds parameters, and IndependentNpgCommand creates commands that
 * have their own connection and an optional transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Cross;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;
using Npgsql;
using ObviNix.Core.Common;
using ObviNix.Core.ConfigProvider;

namespace ObviNix.Core.Service.Dalc
{
    /// <summary>
    /// T must be a reference type with a parameterless constructor that implements IEntityBase,
    /// whose Active and EntityID members the methods below read.
    /// </summary>
    public abstract class DalcBase<T> : IRepository<T> where T : class, IEntityBase, new()
    {
        protected string conString;
        /// <summary>
        /// Fills conString from ConnectionStringManager.GetPostgreSQL() on the first read, and
        /// again whenever it is null or empty, then returns the cached value on later reads.
        /// </summary>
        protected string ConStringAccesor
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

        protected int ListadoTimeOut
        {
            get { return GlobalProvider.TIMEOUT_LISTADO; }
        }

        public virtual T GetByID(long ID)
        {
            return ORMAccesorContainer.Instance.GetById<T>(ID);
        }

        /// <summary>
        /// Only the Active condition is applied, so the result is every active row of T with no
        /// other filter.
        /// </summary>
        public virtual List<T> GetAll()
        {
            //Query dinámico para que siempre traiga los valores que no han sido removidos lógicamente.
            return ORMAccesorContainer.Instance.GetByCriteria<T>(x => x.Active == true);           
        }

        public virtual List<T> GetByCriteria(Expression<Func<T, bool>> criteria)
        {
            //Query dinámico para que siempre traiga los valores que no han sido removidos lógicamente.
            Expression<Func<T, bool>> activeCriteria = x => x.Active == true;
            // Joins the caller's body and the Active body with AndAlso and wraps the result in a
            // new lambda over the caller's parameter, so p => p.EntityID > 10 becomes one
            // predicate that requires EntityID > 10 and the Active check.
            Expression<Func<T, bool>> additiveCriteria = Expression.Lambda<Func<T, bool>>(Expression.AndAlso(criteria.Body, activeCriteria.Body), criteria.Parameters[0]);
            return ORMAccesorContainer.Instance.GetByCriteria<T>(additiveCriteria);
        }

        public virtual List<T> GetByCriteria(Expression<Func<T, bool>> criteria, int count)
        {
            //Query dinámico para que siempre traiga los valores que no han sido removidos lógicamente.
            Expression<Func<T, bool>> activeCriteria = x => x.Active == true;
            Expression<Func<T, bool>> additiveCriteria = Expression.Lambda<Func<T, bool>>(Expression.AndAlso(criteria.Body, activeCriteria.Body), criteria.Parameters[0]);
            // Uses the same composition as the single-argument overload, and count goes to the ORM
            // unchanged.
            return ORMAccesorContainer.Instance.GetByCriteria<T>(additiveCriteria, count);
        }

        public virtual List<T> GetByCriteria(Expression<Func<T, bool>> criteria, int count, int offset)
        {
            //Query dinámico para que siempre traiga los valores que no han sido removidos lógicamente.
            Expression<Func<T, bool>> activeCriteria = x => x.Active == true;
            Expression<Func<T, bool>> additiveCriteria = Expression.Lambda<Func<T, bool>>(Expression.AndAlso(criteria.Body, activeCriteria.Body), criteria.Parameters[0]);
            // count and offset are forwarded as given; this is the paging overload that
            // IRepository exposes.
            return ORMAccesorContainer.Instance.GetByCriteria<T>(additiveCriteria, count, offset);
        }

        
        public virtual List<T> GetByCriteriaAdvance(Expression<Func<T, bool>> criteria)
        {
            //Query dinámico para que siempre traiga los valores que no han sido removidos lógicamente.
            // Si el criterio de búsqueda que me pasan también es dinámico, hay que unirlos correctamente
            //T-SQL Ej: (column = parameter1 or column=parameter2) and (ACTIVE = 1 OR ACTIVO =TRUE)

            Expression<Func<T, bool>> activeCriteria = x => x.Active == true;
            ParameterExpression oldParameter = criteria.Parameters[0];
            Expression<Func<T, bool>> additiveCriteria;
            // ParameterExpression equality here is by reference, so the two bodies are merged
            // directly only when both lambdas share the very same parameter instance.
            if (oldParameter == activeCriteria.Parameters[0])
            {
                additiveCriteria = Expression.Lambda<Func<T, bool>>(Expression.AndAlso(criteria.Body, activeCriteria.Body), oldParameter);
            }
            else
            {
                // Otherwise the Active lambda is applied to the caller's parameter through
                // Expression.Invoke, so the Active check runs against the same element the
                // caller's predicate tests.
                additiveCriteria = Expression.Lambda<Func<T, bool>>(Expression.AndAlso(criteria.Body, Expression.Invoke(activeCriteria, criteria.Parameters[0])), criteria.Parameters[0]);
            }
            
            return ORMAccesorContainer.Instance.GetByCriteriaAdvance<T>(additiveCriteria);
        }
       

        public virtual long Add(T entity)
        {
            //La idea es que todos los demás implementen el CUD sin NLinq
            //Pero inclusive si no lo hicieran, el inserter/updater/deleter es el mismo
            //El Query es el que cambia dependiendo de si se hace una inserción o si se hace una actualización
            ORMAccesorContainer.Instance.PerformInsertOrUpdate<T>(entity);
            // Returns EntityID as it stands on the entity after PerformInsertOrUpdate has run, so
            // it reflects whatever that call left on the entity.
            return entity.EntityID;
        }

        public virtual long Update(T entity)
        {
            ORMAccesorContainer.Instance.PerformUpdate<T>(entity);
            // Returns 1 no matter how many rows the update touched.
            return 1;
        }

        public virtual long Remove(long entityID)
        {
            ORMAccesorContainer.Instance.LogicDelete<T>(entityID);
            // Removal goes through LogicDelete, and the return value is 1 regardless of the
            // outcome.
            return 1;
        }

        /// <summary>
        /// Unlike the other query methods, no Active condition is added here, so the caller's
        /// criteria alone selects the rows, and fetchingCriteria is passed through to the ORM.
        /// </summary>
        public virtual List<T> GetByCriteriaIncluding(List<Expression<Func<T, object>>> fetchingCriteria, Expression<Func<T, bool>> criteria)
        {
            return ORMAccesorContainer.Instance.GetByCriteriaIncluding<T>(fetchingCriteria, criteria);
        }

        /// <summary>
        /// Builds a stored-procedure command on the connection from ORMManagerContainer; nothing
        /// here opens that connection, and the command timeout stays at the provider default.
        /// </summary>
        protected NpgsqlCommand CreateNpgSQLCommand(string spName)
        {
            return new NpgsqlCommand
            {
                CommandType = CommandType.StoredProcedure,
                CommandText = spName,
                Connection = ORMManagerContainer.Instance.GetConnection<NpgsqlConnection>()
            };
        }

        protected NpgsqlCommand CreateNpgSQLCommandForListados(string spName)
        {
            NpgsqlCommand cmd = CreateNpgSQLCommand(spName);
            // Listing queries get GlobalProvider.TIMEOUT_LISTADO as their timeout in place of the
            // default.
            cmd.CommandTimeout = GlobalProvider.TIMEOUT_LISTADO;
            return cmd;
        }

        protected NpgsqlCommand CreateNpgSQLTextCommand(string command)
        {
            return new NpgsqlCommand
            {
                CommandType = CommandType.Text,
                CommandText = command,
                Connection = ORMManagerContainer.Instance.GetConnection<NpgsqlConnection>()
            };
        }

        /// <summary>
        /// The returned object opens its own connection in its constructor, so the caller must
        /// dispose it to release that connection.
        /// </summary>
        protected IndependentNpgCommand CreateIndependentCommand(CommandType Type, string Text)
        {
            return new IndependentNpgCommand(Type, Text);
        }

        protected IndependentNpgCommand CreateIndependentCommandWithTransaction(CommandType Type, string Text, int? transactionTimeOut = null,
           IsolationLevel? transIsolationLevel = null)
        {
            // A null timeout or isolation level is passed on explicitly, and the
            // IndependentNpgCommand constructor maps each null to 30 and ReadUncommitted
            // respectively.
            return new IndependentNpgCommand(Type, Text, true, transactionTimeOut, transIsolationLevel);
        }


        protected R ExecuteReader<R>(string spName, Action<NpgsqlCommand> AddParamAction, Action<IDataReader, R> MapAction) where R : class, IEntityBase, new()
        {
            // A single R is created up front and MapAction is called once per row on that same
            // instance, so mappers accumulate into it; with no rows, the caller gets a freshly
            // constructed R.
            R returnValue = new R();

            using (NpgsqlCommand cmd = CreateNpgSQLCommand(spName))
            {
                // Parameters must be added before ExecuteReader runs; the using blocks dispose the
                // reader and the command, but not the shared connection.
                AddParamAction(cmd);
                using (NpgsqlDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        MapAction(dr, returnValue);
                    }                    
                }
            }
            return returnValue;
        }

        protected int ExecuteNonQuery(string spName, Action<NpgsqlCommand> AddParamAction)
        {
            using (NpgsqlCommand cmd = CreateNpgSQLCommand(spName))
            {
                AddParamAction(cmd);
                // Returns the affected-row count reported by the provider.
                return cmd.ExecuteNonQuery();
            }
        }

        protected int ExecuteNonQueryText(string query)
        {
            // The command is first built as a stored-procedure command with an empty name, then
            // switched to Text with the query as its text, so it runs on the shared connection.
            using (NpgsqlCommand cmd = CreateNpgSQLCommand(string.Empty))
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = query;
                return cmd.ExecuteNonQuery();
            }
        }

        protected object ExecuteScalar(string spName, Action<NpgsqlCommand> AddParamAction)
        {
            using (NpgsqlCommand cmd = CreateNpgSQLCommand(spName))
            {
                AddParamAction(cmd);
                // Returns the first column of the first row under ADO.NET semantics, or null when
                // the result set is empty.
                return cmd.ExecuteScalar();
            }
        }
    }
}
