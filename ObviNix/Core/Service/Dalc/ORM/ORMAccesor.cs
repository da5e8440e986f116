/*
 * Provides generic NHibernate data access for entity types: reads, saves, updates and deletes, all
 * run on the session returned by ORMManagerContainer.Instance.Session. Every call therefore shares
 * whatever session is bound for the current web request or thread. Reads come in two query styles,
 * QueryOver criteria and the LINQ Query provider, and some take a row limit. Each write method
 * calls Flush itself, because ORMManagerBase binds sessions with FlushMode.Never and changes would
 * otherwise stay in memory. The methods are virtual so a subclass can wrap every call, as the
 * locking portable accessor does.
 */
using NHibernate;
using System;
using System.Collections.Generic;
using System.Linq;
using ObviNix.Core.Common;
using ObviNix.Core.Entities.Base;
using System.Linq.Expressions;

namespace ObviNix.Core.Service.Dalc.ORM
{
    public class ORMAccesor : IORMAccesor
    {
        /// <summary>
        /// Session.Get returns the instance from the session cache or the database, and null when
        /// no row has this ID.
        /// </summary>
        public virtual T GetById<T>(Int64 ID)
            where T : class, IEntityBase
        {
            T entity;

            try
            {
                entity = ORMManagerContainer.Instance.Session.Get<T>(ID);
            }
            catch (Exception e)
            {
                throw e;
            }

            return entity;
        }

        /// <summary>
        /// Loads every row mapped to T, with no filter, order or limit.
        /// </summary>
        public virtual List<T> GetAll<T>()
            where T : class, IEntityBase
        {
            List<T> entities;

            try
            {
                entities = ORMManagerContainer.Instance.Session.QueryOver<T>().List<T>().ToList();
            }
            catch (Exception e)
            {
                throw e;
            }

            return entities;
        }

        /// <summary>
        /// Take becomes a row limit in the SQL; with no ordering, which count rows come back
        /// depends on the database.
        /// </summary>
        public virtual List<T> GetAll<T>(Int32 count)
            where T : class, IEntityBase
        {
            List<T> entities;

            try
            {
                entities = ORMManagerContainer.Instance.Session.QueryOver<T>().Take(count).List<T>().ToList();
            }
            catch (Exception e)
            {
                throw e;
            }

            return entities;
        }

        /// <summary>
        /// Runs the lambda through the QueryOver criteria API, which accepts a narrower set of
        /// expressions than the LINQ provider used by the Advance variants.
        /// </summary>
        public virtual List<T> GetByCriteria<T>(Expression<Func<T, Boolean>> criteria)
            where T : class, IEntityBase
        {
            List<T> entities;

            try
            {
                entities = ORMManagerContainer.Instance.Session.QueryOver<T>().Where(criteria).List<T>().ToList();
            }
            catch (Exception e)
            {
                throw e;
            }

            return entities;
        }

        public virtual List<T> GetByCriteria<T>(Expression<Func<T, Boolean>> criteria, Int32 count)
            where T : class, IEntityBase
        {
            List<T> entities;

            try
            {
                entities = ORMManagerContainer.Instance.Session.QueryOver<T>().Where(criteria).Take(count).List<T>().ToList();
            }
            catch (Exception e)
            {
                throw e;
            }

            return entities;
        }

        /// <summary>
        /// Take sets the maximum results and Skip the first result independently, so their order
        /// here does not matter: count 10 and offset 20 return rows 21 to 30 of the unordered
        /// result.
        /// </summary>
        public virtual List<T> GetByCriteria<T>(Expression<Func<T, Boolean>> criteria, Int32 count, Int32 offset)
            where T : class, IEntityBase
        {
            List<T> entities;

            try
            {
                entities = ORMManagerContainer.Instance.Session.QueryOver<T>().Where(criteria).Take(count).Skip(offset).List<T>().ToList();
            }
            catch (Exception e)
            {
                throw e;
            }

            return entities;
        }

        /// <summary>
        /// Uses the LINQ provider (Session.Query) instead of QueryOver, so the criterion can use
        /// the broader expression set that LINQ to NHibernate translates.
        /// </summary>
        public virtual List<T> GetByCriteriaAdvance<T>(Expression<Func<T, Boolean>> criteria)
            where T : class, IEntityBase
        {
            List<T> entities;

            try
            {
                entities = ORMManagerContainer.Instance.Session.Query<T>().Where(criteria).ToList();
            }
            catch (Exception e)
            {
                throw e;
            }

            return entities;
        }

        public virtual List<T> GetByCriteriaAdvance<T>(Expression<Func<T, Boolean>> criteria, Int32 count)
            where T : class, IEntityBase
        {
            List<T> entities;

            try
            {
                entities = ORMManagerContainer.Instance.Session.Query<T>().Where(criteria).Take(count).ToList();
            }
            catch (Exception e)
            {
                throw e;
            }

            return entities;
        }

        /// <summary>
        /// Returns null when nothing matches; more than one matching row makes SingleOrDefault
        /// throw instead of picking one.
        /// </summary>
        public virtual T GetOneByCriteria<T>(Expression<Func<T, Boolean>> criteria)
            where T : class, IEntityBase
        {
            T entity;

            try
            {
                entity = ORMManagerContainer.Instance.Session.QueryOver<T>().Where(criteria).SingleOrDefault<T>();
            }
            catch (Exception e)
            {
                throw e;
            }

            return entity;
        }

        public virtual T GetOneByCriteriaAdvance<T>(Expression<Func<T, Boolean>> criteria)
            where T : class, IEntityBase
        {
            T entity;

            try
            {
                entity = ORMManagerContainer.Instance.Session.Query<T>().Where(criteria).SingleOrDefault();
            }
            catch (Exception e)
            {
                throw e;
            }

            return entity;            
        }

        /// <summary>
        /// SaveOrUpdate inserts an entity NHibernate sees as transient and updates one it sees as
        /// already saved; the Flush sends the SQL at once.
        /// </summary>
        public virtual void PerformInsertOrUpdate<T>(T entity)
            where T : class, IEntityBase
        {
            try
            {
                ORMManagerContainer.Instance.Session.SaveOrUpdate(entity);
                ORMManagerContainer.Instance.Session.Flush();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Each entity goes through the virtual PerformInsertOrUpdate, which already flushes, so
        /// EntityID is read after the insert and the IDs follow the input order; an empty list
        /// gives an empty list. An exception midway leaves earlier entities flushed, undone only if
        /// an enclosing transaction rolls back.
        /// </summary>
        public virtual List<Int64> BatchInsert<T>(List<T> entites)
            where T : class, IEntityBase
        {
            var ids = new List<Int64>();
            foreach(var entitie in entites)
            {
                this.PerformInsertOrUpdate(entitie);
                ids.Add(entitie.EntityID);
            }
            ORMManagerContainer.Instance.Session.Flush();
            
            return ids; 
        }

        /// <summary>
        /// Deletes are queued in the session and sent together by the single Flush after the loop.
        /// </summary>
        public virtual void BatchDelete<T>(List<T> entites)
            where T : class, IEntityBase
        {
            try
                {
                    foreach (var entity in entites)
                    {
                        ORMManagerContainer.Instance.Session.Delete(entity);
                    }
                    ORMManagerContainer.Instance.Session.Flush();
                }
                catch (Exception e)
                {
                    throw e;
                }
        }

        /// <summary>
        /// Merge copies the entity's state onto the session's persistent instance, loading it if
        /// needed; the passed object stays unattached and the merged copy Merge returns is not
        /// kept.
        /// </summary>
        public virtual void PerformUpdate<T>(T entity)
            where T : class, IEntityBase
        {
            try
            {
                ORMManagerContainer.Instance.Session.Merge<T>(entity);
                ORMManagerContainer.Instance.Session.Flush();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public virtual void Delete<T>(T entity)
            where T : class, IEntityBase
        {
            try
            {
                ORMManagerContainer.Instance.Session.Delete(entity);
                ORMManagerContainer.Instance.Session.Flush();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Load returns a proxy without a query; setting Active makes the proxy fetch its row, so a
        /// missing ID throws there, and Flush writes the UPDATE that marks the row inactive.
        /// </summary>
        public virtual void LogicDelete<T>(Int64 ID)
            where T : class, IEntityBase
        {
            try
            {
                ORMManagerContainer.Instance.Session.Load<T>(ID).Active = false;
                ORMManagerContainer.Instance.Session.Flush();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Carga la propiedad especificada por referencia para que sea abordada desde el contexto.
        /// </summary>
        /// <param name="propertyToLoad">Propiedad especifica que se desee cargar</param>
        public virtual void LoadObject(object propertyToLoad)
        {
            // Initialize forces a lazy proxy or collection to load now, which needs the session
            // that produced it to still be open.
            NHibernate.NHibernateUtil.Initialize(propertyToLoad);
        }

        /// <summary>
        /// Realiza una consulta de tipo fetching (query pre-cargado) donde antes de ejecutar un
        /// criterio se pueden incluir objetos FetchageModes para ser cargados como future anotations.
        /// </summary>
        public virtual List<T> GetByCriteriaIncluding<T>(List<Expression<Func<T, object>>> fetchingCriteria, 
                                                            Expression<Func<T, Boolean>> criteria)
                where T : class
        {
            List<T> entities;
            try
            {
                var query = ORMManagerContainer.Instance.Session.QueryOver<T>();

                // Each fetch expression marks one association to be joined eagerly in the same
                // query instead of loaded lazily later.
                foreach (var eachCriteria in fetchingCriteria)
                {
                    query.Fetch(eachCriteria)
                        .Eager
                        .Future();
                }

                // A fetched collection joins one row per child, so each root is kept once.
                entities = query.Where(criteria).TransformUsing(NHibernate.Transform.Transformers.DistinctRootEntity).List<T>().ToList();
            }
            catch (Exception e)
            {
                throw e;
            }
            return entities;
        }
    }
}
