/*
 * Declares the repository contract that DalcBase implements: add, update and remove returning
 * long, lookup by ID, and criteria queries over T. IUniqueRepository adds lookup by string key for
 * entities that implement IUniqueEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ObviNix.Core.Entities.Base;

namespace ObviNix.Core.Service.Dalc
{
    public interface IRepository<T> : IRepository where T : class
    {
        long Add(T entity);
        long Update(T entity);
        long Remove(long entityID);
        T GetByID(long ID);
        List<T> GetAll();
        List<T> GetByCriteria(Expression<Func<T, bool>> criteria);
        /// <summary>
        /// Only the unpaged overload and the count-and-offset overload are declared, so DalcBase's
        /// count-only overload is reachable only through the class type.
        /// </summary>
        List<T> GetByCriteria(Expression<Func<T, bool>> criteria, int count, int offset);
        List<T> GetByCriteriaIncluding(List<Expression<Func<T, object>>> fetchingCriteria, Expression<Func<T, bool>> criteria);
        List<T> GetByCriteriaAdvance(Expression<Func<T, bool>> criteria);  
    }

    public interface IUniqueRepository<T> : IRepository<T> where T : class, IUniqueEntityBase
    {
        T GetByKey(string key);
    }
}
