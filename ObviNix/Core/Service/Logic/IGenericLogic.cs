/*
 * Declares the logic contracts that the base classes implement: request/response CRUD in
 * IGenericLogic, ID-based CRUD in ILogic<T>, entity-based CRUD in ILogical<T>, and key lookup in
 * IUniqueLogic. All but IGenericLogic extend ILogic, so each of them exposes the alert collection
 * that LogicHelper writes into.
 */
using ObviNix.Common.Validations;
using ObviNix.Core.Entities;
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Entities.Interfaces.Business;
using ObviNix.Core.Service.Dalc;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ObviNix.Core.Service.Logic
{

    public interface IGenericLogic<T>
        where T : IEntityBase
    {
        ISingleDataResponse<T> GetByID(ISingleDataRequest request);
        IMultipleDataResponse<T> GetAll();
        IMultipleDataResponse<T> GetByCriteria(IMultipleDataRequest<T> request);
        IEntityResponse<long> Add(IEntityRequest<T> request);
        IEntityResponse<long> Update(IEntityRequest<T> request);
        IEntityResponse<long> Delete(ISingleDataRequest request);
    }

    public interface ILogic
    {
        /// <summary>
        /// The base classes return the application context's shared Alerts here, which LogicHelper
        /// fills with failure messages.
        /// </summary>
        BusinessValidationCollection MyAlerts { get; }

    }

    public interface ILogic<T>  : ILogic
    {

        T GetByID(long ID);
        List<T> GetAll();
        List<T> GetByCriteria(Expression<System.Func<T, bool>> criteria);
        long Add(T entity);
        long Update(T entity);
        long Delete(long entityID);

    }

    public interface ILogical<T> : ILogic 
    {

        /// <summary>
        /// LogicBase reads only the EntityID of the entity passed in.
        /// </summary>
        T GetByID(T  ID);
        T Add(T entity);
        T Update(T entity);
        T Delete(T entity);
        List<T> GetAll();

    }

    public interface IUniqueLogic<T> : ILogical<T> 
        where T : class , IUniqueEntityBase
    {

        T GetByKey(string key);
      
    }

}
