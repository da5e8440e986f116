/*
 * Turns container-style view-model requests into generic logic calls. Each action maps the request
 * view model to an entity container with one mapper, then runs the logic function inside a unit of
 * work whose transaction flag and timeout default to true and 60. The result is mapped back with a
 * second mapper before the commit. The public CRUD methods only choose type arguments so each
 * logic method's interface request and response line up with concrete entity and view-model
 * containers. Logic and mappers are built on first use and then kept per adapter instance.
 */
using ObviNix.Core.Common.Context;
using ObviNix.Core.Mappers;
using ObviNix.Core.ViewModels.Interfaces;
using System;
using ObviNix.Common.Context;
using ObviNix.Common.Validations;
using ObviNix.Common.ViewModels;
using ObviNix.Core.Entities;
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Entities.Entities;
using ObviNix.Core.Entities.Interfaces.Business;
using ObviNix.Core.Service.Dalc.ORM;
using ObviNix.Core.Service.Logic;
using ObviNix.Core.ViewModels;
using System.Linq.Expressions;
using ObviNix.Common.Log;
using ObviNix.Entities;
using ObviNix.Presentation.Adapter;
using ObviNix.ViewModels;
using System.Transactions;


namespace ObviNix.Core.Presentation.Adapter.Base
{
    /// <summary>
    /// Adapter for container-style requests, with separate, overridable mappers for each direction.
    /// </summary>
    public abstract class GenericAdapter<VM, EN, L> : IGenericAdapter<VM>
        where EN : class, IEntityBase
        where VM : class, IViewModelBase
        where L : IGenericLogic<EN>, new()     
    {

        #region Propertys

        /// <summary>
        /// There are two fields of the same mapper type, one per direction, so a subclass can
        /// change either direction alone through its Create method.
        /// </summary>
        private Core.Mappers.MapperGeneric<VM, EN> mapperVMToEntity;
        private Core.Mappers.MapperGeneric<VM, EN> mapperEntityToVM;
        private L logic;

        protected L Logic
        {
            get
            {
                // Logic and mappers are built lazily on first access and then reused for the life
                // of the adapter.
                if (logic == null)
                {
                    logic = new L();
                }
                return logic;
            }

        }


        /// <summary>
        /// The first read calls the virtual factory, so an override takes effect only if it is in
        /// place before first use.
        /// </summary>
        protected MapperGeneric<VM, EN> MapperVMToEntity
        {
            get
            {

                if (mapperVMToEntity == null)
                {
                    mapperVMToEntity = CreateMapperVMToEntity();
                }

                return mapperVMToEntity;
            }

        }

        protected MapperGeneric<VM, EN> MapperEntityToVM
        {
            get
            {

                if (mapperEntityToVM == null)
                {
                    mapperEntityToVM = CreateMapperEntityToVM();
                }

                return mapperEntityToVM;
            }

        }

        /// <summary>
        /// Override to supply a mapper with custom view-model-to-entity rules.
        /// </summary>
        protected virtual MapperGeneric<VM, EN> CreateMapperVMToEntity()
        {
            return new MapperGeneric<VM, EN>();
        }

        protected virtual MapperGeneric<VM, EN> CreateMapperEntityToVM()
        {
            return new MapperGeneric<VM, EN>();
        }


        /// <summary>
        /// TReqEN must derive from TFuncReq so the mapped request entity can be passed to the
        /// function, and TResEN must be a class so the result can go through an as cast.
        /// </summary>
        protected TResVM ExecuteAction<TFuncRes, TFuncReq, TReqVM, TReqEN, TResEN, TResVM>(Func<TFuncReq, TFuncRes> function, TReqVM requestVM, bool useTransaction=true, int transactionTimeOut=60)
            where TFuncRes : IEntityContainerGeneric
            where TFuncReq : IEntityContainerGeneric
            where TReqVM : IViewModelContainer
            where TReqEN : TFuncReq
            where TResEN : class, IEntityContainerGeneric
            where TResVM : IViewModelContainer
        {
            // Request mapping happens before the unit of work opens, so mapping errors never touch
            // the database.
            var requestEN = MapperVMToEntity.MapViewModelToEntity<TReqVM, TReqEN>(requestVM);
            // The custom step runs after the default mapping so it can overwrite or complete
            // mapped fields.
            MapperVMToEntity.MapViewModelToEntityCustom(requestVM, requestEN);

            TResVM responseVM;

            // If the function or either mapping step throws, Commit is skipped and disposal ends
            // the unit without committing.
            using (var uow = new UnitOfWork(new UnitOfWorkParam(useTransaction, transactionTimeOut)))
            {
                // The as cast yields null when the result is not a TResEN, and that null is passed
                // on to the mappers.
                var responseEN = function(requestEN) as TResEN;
                responseVM= MapperEntityToVM.MapEntityToViewModel<TResEN, TResVM>(responseEN);
                MapperEntityToVM.MapEntityToViewModelCustom(responseEN, responseVM);
                // Commit follows both response mapping steps, so a failure in the custom
                // entity-to-view-model step also blocks the commit.
                uow.Commit();
            }

            return responseVM;
        }

        /// <summary>
        /// Overload for logic calls that take no request, so only the response direction is mapped.
        /// </summary>
        protected TResVM ExecuteAction<TFuncRes, TResEN, TResVM>(Func<TFuncRes> function,  bool useTransaction=true, int transactionTimeOut=60)
            where TFuncRes : IEntityResponseGeneric
            where TResEN : TFuncRes
            where TResVM : IViewModelContainer
        {

            // Assigned inside the unit of work; the default value is only there to satisfy
            // definite assignment.
            TResVM responseVM = default(TResVM);

            using (var uow = new UnitOfWork(new UnitOfWorkParam(useTransaction, transactionTimeOut)))
            {
                var responseEN =function();
                // Direct cast: a result that is not a TResEN throws InvalidCastException before
                // the commit.
                responseVM = MapperEntityToVM.MapEntityToViewModel<TResEN, TResVM>((TResEN)responseEN);
                MapperEntityToVM.MapEntityToViewModelCustom((TResEN)responseEN, responseVM);
                uow.Commit();
            }

            return responseVM;
        }
        #endregion

        #region IGenericAdapter

        public virtual ISingleDataResponseVM<VM> GetByID(ISingleDataRequestVM request)
        {
            // For example, the request is mapped to SingleDataRequest and passed to Logic.GetByID.
            // The returned ISingleDataResponse<EN> is cast to SingleDataResponse<EN> and mapped to
            // SingleDataResponseVM<VM>.
            return ExecuteAction<ISingleDataResponse<EN>, ISingleDataRequest, ISingleDataRequestVM, SingleDataRequest, SingleDataResponse<EN>, SingleDataResponseVM<VM>>(Logic.GetByID, request);
        }

        public virtual IMultipleDataResponseVM<VM> GetAll()
        {
            // GetAll has no request, so it uses the parameterless overload with the default
            // transaction and 60 second timeout.
            return ExecuteAction<IMultipleDataResponse<EN>, MultipleDataResponse<EN>, MultipleDataResponseVM<VM>>(Logic.GetAll);
        }

        public virtual IMultipleDataResponseVM<VM> GetByCriteria(IMultipleDataRequestVM<VM> request)
        {
            // The criteria request keeps the VM type parameter on the view-model side and EN on
            // the entity side, so the mapper converts between MultipleDataRequestVM and
            // MultipleDataRequest containers.
            return ExecuteAction<IMultipleDataResponse<EN>, IMultipleDataRequest<EN>, IMultipleDataRequestVM<VM>, MultipleDataRequest<EN>, MultipleDataResponse<EN>, MultipleDataResponseVM<VM>>(Logic.GetByCriteria, request);
        }

        public virtual IResponseVM<long> Add(IRequestVM<VM> request)
        {
            // Add and Update use the same type arguments; the logic returns a long inside
            // EntityResponse, which becomes ResponseVM<long>.
            return ExecuteAction<IEntityResponse<long>, IEntityRequest<EN>, IRequestVM<VM>, EntityRequest<EN>, EntityResponse<long>, ResponseVM<long>>(Logic.Add, request);
        }

        public virtual IResponseVM<long> Update(IRequestVM<VM> request)
        {
            return ExecuteAction<IEntityResponse<long>, IEntityRequest<EN>, IRequestVM<VM>, EntityRequest<EN>, EntityResponse<long>, ResponseVM<long>>(Logic.Update, request);
        }

        public virtual IResponseVM<long> Delete(ISingleDataRequestVM request)
        {
            // Delete takes the same single-data request shape as GetByID but returns the long
            // response shape used by Add and Update.
            return ExecuteAction<IEntityResponse<long>, ISingleDataRequest, ISingleDataRequestVM, SingleDataRequest, EntityResponse<long>, ResponseVM<long>>(Logic.Delete, request);
        }

        #endregion
    }
}
