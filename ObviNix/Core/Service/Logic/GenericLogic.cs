/*
 * Implements request/response CRUD over a repository. Each method builds a fresh response of the
 * configured type, fills it from one repository call and returns it. The repository is created
 * once per logic instance in the constructor. The two-parameter form fixes the response types to
 * the default single, multiple and long-result responses, so derived classes only name the entity
 * and the repository.
 */
using ObviNix.Core.Common.Context;
using ObviNix.Core.Entities;
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Entities.Interfaces.Business;
using ObviNix.Core.Service.Dalc;
using ObviNix.Core.Entities.Entities;

namespace ObviNix.Core.Service.Logic
{
    public abstract class GenericLogic<EN, RE> : GenericLogic<EN, RE, SingleDataResponse<EN>, MultipleDataResponse<EN>, EntityResponse<long>>
        where EN : class, IEntityBase
        where RE : IRepository<EN>, new()
    {
    }

    public abstract partial class GenericLogic<EN, RE, SD, MD, ER> : IGenericLogic<EN>
        where EN : class, IEntityBase
        where RE : IRepository<EN>, new()
        where SD : ISingleDataResponse<EN>, new()
        where MD : IMultipleDataResponse<EN>, new()
        where ER : IEntityResponse<long>, new()

    {

         protected  RE  Repository;
        
         public GenericLogic()
        {
            Repository = new RE();
        }

         protected IApplicationContextCore Context
         {
             get {
                 // Reads the shared application context on every access instead of caching it.
                 return ApplicationContextCoreContainer.Instance;
             }
         }



        public virtual IMultipleDataResponse<EN>   GetAll()
        {
            MD multipleDataResponse = new MD();

            // The list is returned as the repository gives it, with no ordering or filtering.
            multipleDataResponse.ListResult = Repository.GetAll();
            return multipleDataResponse;
        }

        /// <summary>
        /// The Entity of the response is null when no row has that ID.
        /// </summary>
        public virtual ISingleDataResponse<EN> GetByID(ISingleDataRequest request)
        {
            SD singleDataResponse = new SD();

            singleDataResponse.Entity = Repository.GetByID(request.ID);
            return singleDataResponse;
        }

        /// <summary>
        /// Pages only when the request gives both Count and Offset.
        /// </summary>
        public virtual IMultipleDataResponse<EN> GetByCriteria(IMultipleDataRequest<EN> request)
        {
            MD multipleDataResponse = new MD();

            // With Count 10 and Offset 20, the paged overload gets both values. With only Count
            // set, Count is ignored as well and all matches come back.
            if (request.Count.HasValue && request.Offset.HasValue)
                multipleDataResponse.ListResult = Repository.GetByCriteria(request.Criteria, request.Count.Value, request.Offset.Value);
            else
                multipleDataResponse.ListResult = Repository.GetByCriteria(request.Criteria);
            return multipleDataResponse;
        }

        /// <summary>
        /// Marks the entity active before saving, as LogicBase does; the Result is the new ID.
        /// </summary>
        public virtual IEntityResponse<long> Add(IEntityRequest<EN> request)
        {
            ER entityResponse = new ER();

            request.Entity.Active = true;
            entityResponse.Result = Repository.Add(request.Entity);
            return entityResponse;
        }

        public virtual IEntityResponse<long> Update(IEntityRequest<EN> request)
        {
            ER entityResponse = new ER();

            // Result carries whatever the repository's Update returns. Unlike Add, Active is not
            // touched here.
            entityResponse.Result = Repository.Update(request.Entity);
            return entityResponse;
        }

        public virtual IEntityResponse<long> Delete(ISingleDataRequest request)
        {
            ER entityResponse = new ER();

            // Deletion goes by ID through Remove, and the entity is not loaded first.
            entityResponse.Result = Repository.Remove(request.ID);
            return entityResponse;
        }

    }


  
}
