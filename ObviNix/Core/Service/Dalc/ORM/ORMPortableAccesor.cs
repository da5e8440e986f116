/*
 * Wraps every virtual operation of ORMAccesor in a lock on one static object, so all calls through
 * any instance in the process run one at a time. Each override only takes the lock and forwards to
 * the base method with the same arguments. Base behaviour, flushing and exceptions stay unchanged.
 * The lock covers the whole base call, including query execution and Flush, which serializes use
 * of the portable database through these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ObviNix.Core.Entities.Base;

namespace ObviNix.Core.Service.Dalc.ORM
{
    /// <summary>
    /// ORMAccesor para dbs de tipo portables
    /// </summary>
    public class ORMPortableAccesor: ORMAccesor 
    {
        /// <summary>
        /// Static, so one lock is shared by all instances; it does not guard session use made
        /// outside this class.
        /// </summary>
        private static object lockObj = new object();

        /// <summary>
        /// Overrides keep the base constraints (class, IEntityBase) implicitly, as C# requires for
        /// overridden generic methods.
        /// </summary>
        public override T GetById<T>(Int64 ID)
        {
            lock (lockObj)
            {
                return base.GetById<T>(ID);
            }
        }

        public override List<T> GetAll<T>()
        {
            lock (lockObj)
            {
                return base.GetAll<T>();
            }
        }

        public override List<T> GetAll<T>(int count)
        {
            lock (lockObj)
            {
                return base.GetAll<T>(count);
            }
        }
            
        public override List<T> GetByCriteria<T>(Expression<Func<T, Boolean>> criteria)
        {
            lock (lockObj)
            {
                return base.GetByCriteria<T>(criteria);
            }
        }

        public override List<T> GetByCriteria<T>(Expression<Func<T, Boolean>> criteria, Int32 count)
        {
            lock (lockObj)
            {
                return base.GetByCriteria<T>(criteria, count);
            }
        }

        public override List<T> GetByCriteria<T>(Expression<Func<T, Boolean>> criteria, Int32 count, Int32 offset)
        {
            lock (lockObj)
            {
                return base.GetByCriteria<T>(criteria, count, offset);
            }
        }

        public override List<T> GetByCriteriaAdvance<T>(Expression<Func<T, Boolean>> criteria)
        {
            lock (lockObj)
            {
                return base.GetByCriteriaAdvance<T>(criteria);
            }
        }

        public override List<T> GetByCriteriaAdvance<T>(Expression<Func<T, Boolean>> criteria, int count)
        {
            lock (lockObj)
            {
                return base.GetByCriteriaAdvance<T>(criteria, count);
            }
        }

        /// <summary>
        /// The lock spans the eager-fetch query and the distinct-root transform, so the whole
        /// joined read runs alone.
        /// </summary>
        public override List<T> GetByCriteriaIncluding<T>(List<Expression<Func<T, object>>> fetchingCriteria, 
                                                        Expression<Func<T, bool>> criteria)
        {
            lock (lockObj)
            {
                return base.GetByCriteriaIncluding<T>(fetchingCriteria, criteria);
            }
        }

        public override void PerformInsertOrUpdate<T>(T entity)
        {
            lock (lockObj)
            {
                base.PerformInsertOrUpdate(entity);
            }
        }

        /// <summary>
        /// base.BatchInsert calls the virtual PerformInsertOrUpdate, which lands back in the
        /// override and takes lockObj again; Monitor locks are reentrant on the same thread, so
        /// this does not deadlock.
        /// </summary>
        public override List<Int64> BatchInsert<T>(List<T> entites)
        {
            lock (lockObj)
            {
                return base.BatchInsert(entites);
            }
        }

        public override void BatchDelete<T>(List<T> entites)
        {
            lock (lockObj)
            {
                base.BatchDelete<T>(entites);
            }
        }

        public override void PerformUpdate<T>(T entity)
        {
            lock (lockObj)
            {
                base.PerformUpdate<T>(entity);
            }
        }
        
        /// <summary>
        /// Holding the lock across Load, the proxy fetch and Flush keeps the read and the update of
        /// Active from interleaving with other calls.
        /// </summary>
        public override void LogicDelete<T>(Int64 ID)
        {
            lock (lockObj)
            {
                base.LogicDelete<T>(ID);
            }
        }

        public override void Delete<T>(T entity)
        {
            lock (lockObj)
            {
                base.Delete<T>(entity);
            }
        }

        public override T GetOneByCriteria<T>(Expression<Func<T, Boolean>> criteria)
        {
            lock (lockObj)
            {
                return base.GetOneByCriteria<T>(criteria);
            }
        }

        public override T GetOneByCriteriaAdvance<T>(Expression<Func<T, Boolean>> criteria)
        {
            lock (lockObj)
            {
                return base.GetOneByCriteriaAdvance<T>(criteria);
            }
        }

        /// <summary>
        /// Initializing a lazy object runs a query, so it is serialized like the other reads.
        /// </summary>
        public override void LoadObject(object propertyToLoad)
        {
            lock (lockObj)
            {
                base.LoadObject(propertyToLoad);
            }
        }
    }
}
