using System;
using System.Collections.Generic;


using NHibernate;
using NHibernate.Linq;
using System.Transactions;
using ObviNix.Core.Entities.Base;
using NHibernate.Impl;
using System.Linq.Expressions;


namespace ObviNix.Core.Common
{
    /// <summary>
    /// Implementación consreta y de acceso para el manejo de entidades en NHBIBERNATE
    /// </summary>
    public interface IORMAccesor
    {
        #region Recupero

        /// <summary>
        /// ID is the entity's long key.
        /// </summary>
        T GetById<T>(long ID) where T : class, IEntityBase;
        List<T> GetAll<T>() where T : class, IEntityBase;
        /// <summary>
        /// count limits how many rows are returned.
        /// </summary>
        List<T> GetAll<T>(int count) where T : class, IEntityBase;
        List<T> GetByCriteria<T>(Expression<Func<T, bool>> criteria) where T : class, IEntityBase;
        List<T> GetByCriteria<T>(Expression<Func<T, bool>> criteria, int count) where T : class, IEntityBase;
        /// <summary>
        /// offset skips that many matching rows before count is applied, for paging.
        /// </summary>
        List<T> GetByCriteria<T>(Expression<Func<T, bool>> criteria, int count, int offset) where T : class, IEntityBase;
        /// <summary>
        /// Variant of GetByCriteria; its difference lies in the implementation.
        /// </summary>
        List<T> GetByCriteriaAdvance<T>(Expression<Func<T, bool>> criteria) where T : class, IEntityBase;
        List<T> GetByCriteriaAdvance<T>(Expression<Func<T, bool>> criteria, int count) where T : class, IEntityBase;
        /// <summary>
        /// Devolverá un registro filtrado por el criterio pasado como parámetro, en caso de que halla encontrado mas de 1 registro, va a lanzar una excepcion
        /// </summary>
        T GetOneByCriteria<T>(Expression<Func<T, bool>> criteria) where T : class, IEntityBase;
        /// <summary>
        /// Single-result counterpart of GetByCriteriaAdvance.
        /// </summary>
        T GetOneByCriteriaAdvance<T>(Expression<Func<T, bool>> criteria) where T : class, IEntityBase;


        #endregion

        #region ABM

        /// <summary>
        /// Inserts or updates depending on the entity's state, as decided by the implementation.
        /// </summary>
        void PerformInsertOrUpdate<T>(T entity) where T : class, IEntityBase;
        /// <summary>
        /// Inserta en la BD un lote de entidades, devolviendo la colección de los id's insertados 
        /// </summary>
        List<long> BatchInsert<T>(List<T> entites) where T : class, IEntityBase;
        /// <summary>
        /// Counterpart of BatchInsert for removing a list of entities.
        /// </summary>
        void BatchDelete<T>(List<T> entites) where T : class, IEntityBase;
        /// <summary>
        /// llama al method update del predetermiado ORM
        /// </summary>
        void PerformUpdate<T>(T entity) where T : class, IEntityBase;
        /// <summary>
        /// DELETE FISICO, recordar la aclaración en la implementación
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        void Delete<T>(T entity) where T : class, IEntityBase;
        /// <summary>
        /// DELETE LOGICO, recordar la aclaración en la implementación
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ID"></param>
        void LogicDelete<T>(long ID) where T : class, IEntityBase;

        #endregion
    
        #region Lazy

        /// <summary>
        /// Forces initialization of a lazily loaded property or collection.
        /// </summary>
        void LoadObject(Object propertyToLoad);

        #endregion

        #region Eagerly

        /// <summary>
        /// Each fetching expression names an association loaded eagerly with the query; unlike the
        /// others, T need not implement IEntityBase.
        /// </summary>
        List<T> GetByCriteriaIncluding<T>(List<Expression<Func<T, object>>> fetchingCriteria, Expression<Func<T, bool>> criteria)
           where T : class;

        #endregion
    }
}
