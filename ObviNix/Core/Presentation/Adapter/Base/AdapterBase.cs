/*
 * Generic base for view-model adapters: each operation maps view models to entities, calls a logic
 * object inside a unit of work, maps the result back and wraps it with the current business
 * alerts. The IAdapterVM methods all route through ExecuteAction and ExecuteActionReturnList,
 * which open a unit of work, commit only after mapping succeeds and return through PackResponse or
 * PackListResponse. ExecuteSafeBlockWithIteration handles batches: it loads the items in one unit
 * of work, then gives each item its own unit of work so one failing item does not undo the others.
 * The CreateUnitOfWork variants differ in transaction use, isolation level and timeout, and all
 * close the connection on finish.
 */
using System;
using System.Transactions;
using System.Collections.Generic;
using ObviNix.Common.Context;
using ObviNix.Common.Log;
using ObviNix.Common.Validations;
using ObviNix.Core.Common.Context;
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Service.Dalc.ORM;
using ObviNix.Core.Service.Logic;
using ObviNix.Core.ViewModels.Interfaces;
using ObviNix.Mappers;
using ObviNix.Core.Entities;

namespace ObviNix.Core.Presentation.Adapter.Base
{
    /// <summary>
    /// T is the entity type, L the logic class (created through its parameterless constructor) and
    /// VM the view model exposed to callers.
    /// </summary>
    public class AdapterBase<T, L, VM> : IAdapterVM<VM>
        where T : IEntityBase
        where L : class, ILogical<T>, new()
        where VM : IBasicViewModels
        
    {
        

        #region Variables

        /// <summary>
        /// Backing field for Mapper; it stays null until Mapper is first read.
        /// </summary>
        public DefaultMapper mapper;

        /// <summary>
        /// Created once in the constructor and shared by every call on this adapter instance.
        /// </summary>
        protected L logic;

        #endregion

        #region Properties

        public DefaultMapper Mapper
        {
            get
            {
                // Created on first read and then reused for every later mapping on this adapter.
                if (mapper == null) mapper = new DefaultMapper(false);
                return mapper;
            }
        }

        /// <summary>
        /// Not stored per adapter: each read returns the alert collection of the application-wide
        /// context, so every packed response carries the same collection.
        /// </summary>
        public BusinessValidationCollection MyAlerts { get { return ApplicationContextCoreContainer.Instance.Alerts; } }

        #endregion

        #region Constructor

        public AdapterBase()
        {
            logic = new L();
        }

        #endregion

        #region Common Methods

        protected UnitOfWork CreateUnitOfWork()
        {
            // Uses the default UnitOfWorkParam settings and only turns on closing the connection
            // when the unit of work finishes.
            return new UnitOfWork(new UnitOfWorkParam { CloseConnectionOnFinish = true });
        }

        protected UnitOfWork CreateUnitOfWorkWithOutTransaction()
        {
            return new UnitOfWork(new UnitOfWorkParam(false) { CloseConnectionOnFinish = true });
        }

        protected UnitOfWork CreateUnitOfWorkWithDirtyData()
        {

            // ReadUncommitted lets the reads see rows other transactions have not committed yet,
            // so no wait on their locks.
            return new UnitOfWork(new UnitOfWorkParam(false) { IsolationLevel = IsolationLevel.ReadUncommitted, CloseConnectionOnFinish = true });
        }

        protected UnitOfWork CreateUnitOfWorkWithDirtyData(int pTimeout, bool useTransaction= false)
        {

            // Same dirty-read setup, but the caller sets the timeout and can turn a transaction
            // back on with useTransaction.
            return new UnitOfWork(new UnitOfWorkParam(useTransaction) { TransactionTimeOut = pTimeout, IsolationLevel = IsolationLevel.ReadUncommitted, CloseConnectionOnFinish = true });
        }

        public UnitOfWork CreateUnitOfWorkWithTimeOut(int pTimeout, bool pUseTransaction)
        {
            // Sets both the timeout and transaction use explicitly, with no isolation level, so
            // the parameter object's default isolation applies.
            return new UnitOfWork(new UnitOfWorkParam { TransactionTimeOut = pTimeout, UseTransaction = pUseTransaction, CloseConnectionOnFinish = true });
        }


        #endregion

        #region IAdapterVM

        public virtual IAdapterResponseVM<VM> Add(VM entity)
        {
            // Add, Update, GetByID and Delete all pass the view model through ExecuteAction with T
            // as both request and result entity; for GetByID and Delete the whole VM is mapped, so
            // the identifier travels inside it.
            return ExecuteAction<T, T, VM, VM>(logic.Add, entity);
        }

        public virtual IAdapterResponseVM<VM> Update(VM entity)
        {
            return ExecuteAction<T, T, VM, VM>(logic.Update, entity);
        }

        public virtual IAdapterResponseVM<VM> GetByID(VM IdVM)
        {
            return ExecuteAction<T, T, VM, VM>(logic.GetByID, IdVM);
        }

        public virtual IAdapterResponseListVM<VM> GetAll()
        {
            // No request is mapped: the logic's list is mapped item by item into VMs.
            return ExecuteActionReturnList<T, VM>(logic.GetAll);
        }

        public virtual IAdapterResponseVM<VM> Delete(VM IdVM)
        {
            return ExecuteAction<T, T, VM, VM>(logic.Delete, IdVM);
        }

        #endregion

        #region Common Actions

        /// <summary>
        /// Flow is map request, call logic, map result, commit, pack. If the logic call or either
        /// mapping throws, Commit is never reached and the unit of work is disposed uncommitted.
        /// </summary>
        public AdapterResponseVM<TResVM> ExecuteAction<TReqEN, TResEN, TReqVM, TResVM>(Func<TReqEN, TResEN> logicFunc, TReqVM ViewModel)
            where TReqEN : IEntityBase
            where TResEN : IEntityBase
            where TReqVM : IBasicViewModels
            where TResVM : IBasicViewModels
        {
            using (var unitOfWork = CreateUnitOfWork())
            {
                var entity = Mapper.Map<TReqVM, TReqEN>(ViewModel);
                var resultEntity = logicFunc(entity);
                var result = Mapper.Map<TResEN, TResVM>(resultEntity);
                unitOfWork.Commit();
                return PackResponse(result);
            }
        }


        /// <summary>
        /// Same flow as the overload above, but the unit of work comes from
        /// CreateUnitOfWorkWithTimeOut with the caller's timeout and transaction choice.
        /// </summary>
        public AdapterResponseVM<TResVM> ExecuteAction<TReqEN, TResEN, TReqVM, TResVM>(Func<TReqEN, TResEN> logicFunc, TReqVM ViewModel, int pTimeout, bool pUseTransaction)
            where TReqEN : IEntityBase
            where TResEN : IEntityBase
            where TReqVM : IBasicViewModels
            where TResVM : IBasicViewModels
        {
            using (var unitOfWork = CreateUnitOfWorkWithTimeOut(pTimeout, pUseTransaction))
            {
                var entity = Mapper.Map<TReqVM, TReqEN>(ViewModel);
                var resultEntity = logicFunc(entity);
                var result = Mapper.Map<TResEN, TResVM>(resultEntity);
                unitOfWork.Commit();
                return PackResponse(result);
            }
        }

        /// <summary>
        /// For logic calls that take no input; only the result is mapped.
        /// </summary>
        public AdapterResponseVM<TRes> ExecuteAction<TResEN, TRes>(Func<TResEN> logicFunc)
            where TResEN : IEntityBase
            where TRes : IBasicViewModels

        {
            using (var unitOfWork = CreateUnitOfWork())
            {
                var resultEntity = logicFunc();
                var result = Mapper.Map<TResEN, TRes>(resultEntity);
                unitOfWork.Commit();
                return PackResponse(result);
            }
        }

        /// <summary>
        /// An empty list from logicFunc gives an empty response list; a null list throws at the
        /// foreach before Commit.
        /// </summary>
        public AdapterListResponseVM<TRes> ExecuteActionReturnList<TResEN, TRes>(Func<List<TResEN>> logicFunc)
            where TResEN : IEntityBase
            where TRes : IBasicViewModels

        {
            using (var unitOfWork = CreateUnitOfWork())
            {
                var resultListEntity = logicFunc();
                var result = new List<TRes>();

                foreach (var item in resultListEntity)
                {
                    result.Add(Mapper.Map<TResEN, TRes>(item));
                }

                unitOfWork.Commit();

                return PackListResponse(result);
            }
        }

        /// <summary>
        /// Each request view model is mapped separately into a new entity list, and the logic turns
        /// the whole list into a single result.
        /// </summary>
        public AdapterResponseVM<TResVM> ExecuteAction<TReqEN, TResEN, TReqVM, TResVM>(
            Func<List<TReqEN>, TResEN> logicFunc, List<TReqVM> ViewModel)
            where TReqEN : IEntityBase
            where TResEN : IEntityBase
            where TReqVM : IBasicViewModels
            where TResVM : IBasicViewModels
        {
            using (var unitOfWork = CreateUnitOfWork())
            {
                var entity = new List<TReqEN>();

                foreach (var item in ViewModel)
                {
                    entity.Add(Mapper.Map<TReqVM, TReqEN>(item));
                }

                var resultEntity = logicFunc(entity);
                var result = Mapper.Map<TResEN, TResVM>(resultEntity);
                unitOfWork.Commit();
                return PackResponse(result);
            }
        }

        public AdapterListResponseVM<TResVM> ExecuteActionReturnList<TReqEN, TResEN, TReqVM, TResVM>(Func<TReqEN, List<TResEN>> logicFunc, TReqVM ViewModel, bool useTransaction=false)
            where TReqEN : IEntityBase
            where TResEN : IEntityBase
            where TReqVM : IBasicViewModels
            where TResVM : IBasicViewModels

        {
            // Without useTransaction (the default) the read runs in the dirty-data unit of work
            // (ReadUncommitted, constructed with false); with it, the normal CreateUnitOfWork
            // setup is used.
            var uow = useTransaction ? CreateUnitOfWork() : CreateUnitOfWorkWithDirtyData();
            using (uow)
            {
                var entity = Mapper.Map<TReqVM, TReqEN>(ViewModel);

                var resultListEntity = logicFunc(entity);
                var result = new List<TResVM>();

                foreach (var item in resultListEntity)
                {
                    result.Add(Mapper.Map<TResEN, TResVM>(item));
                }

                uow.Commit();

                return PackListResponse(result);
            }
        }
        /// <summary>
        /// Método de ejecución iterativa segura
        /// </summary>
        /// <typeparam name="GType">Container de datos</typeparam>
        public void ExecuteSafeBlockWithIteration<GType>(
            Func<List<GType>> getMainFunc
            , Action<GType> iterationFunc
            , OptionalParameters<GType> optionalFuncs
            , Action<ExecuteSafeBlockDataResult<GType>> OnResultAction = null)
             where GType : class
        {
            // Stays null if getMainFunc returns null; the early return below covers that case.
            List<GType> dataIterationSource = null;
            // Collects the success count and one error entry per failed item; handed to
            // OnResultAction at the end.
            var result = new ExecuteSafeBlockDataResult<GType>();

            // Each optional callback is checked for null once here instead of on every loop pass.
            var hasPreExecuteIteratorMainFunc = optionalFuncs.PreExecuteIteratorMainFunc != null;
            var hasPostExecuteIteratorMainFunc = optionalFuncs.PostExecuteIteratorMainFunc != null;
            var hasAfterIterationFunc = optionalFuncs.AfterIterationFunc != null;
            var hasOnResultAction = OnResultAction != null;

            // Loading runs in its own unit of work with MainFuncGetTimeOut and a transaction,
            // committed before any item is processed, so the load is finished before the per-item
            // work starts.
            using (var uow = CreateUnitOfWorkWithTimeOut(optionalFuncs.MainFuncGetTimeOut, true))
            {
                dataIterationSource = getMainFunc();
                uow.Commit();
            }

            // With no items, nothing else runs: neither PostGetItemsFunc, AfterIterationFunc nor
            // OnResultAction is called.
            if (dataIterationSource == null || dataIterationSource.Count == 0)
                return;

            if (optionalFuncs != null && optionalFuncs.PostGetItemsFunc != null)
            {
                // PostGetItemsFunc gets the whole list once, in a separate committed unit of work
                // with the same timeout, before the per-item loop.
                using (var uow = CreateUnitOfWorkWithTimeOut(optionalFuncs.MainFuncGetTimeOut, true))
                {
                    optionalFuncs.PostGetItemsFunc(dataIterationSource);
                    uow.Commit();
                }
            }

            // Each item gets a fresh unit of work, so items committed earlier stay committed when
            // a later one fails. Example: with 5 items where the third throws, SuccessCount ends
            // at 4 and result holds one error for the third item.
            foreach (var dataItem in dataIterationSource)
            {
                using (var uow = CreateUnitOfWork())
                {
                    try
                    {
                        if (hasPreExecuteIteratorMainFunc)
                            optionalFuncs.PreExecuteIteratorMainFunc(dataItem);

                        iterationFunc(dataItem);

                        if (hasPostExecuteIteratorMainFunc)
                            optionalFuncs.PostExecuteIteratorMainFunc(dataItem);

                        // The count is raised after Commit, so an item whose commit throws is
                        // counted only as an error.
                        uow.Commit();
                        result.SuccessCount++;
                    }
                    catch (Exception ex)
                    {
                        // GetBaseException gives the innermost exception, so the recorded message
                        // is the root cause and not a wrapper's text.
                        result.AddError(dataItem, ex.GetBaseException().Message);
                        LoggerContainer.Instance.AddErrorLog(ex);
                        continue;
                    }
                }
            }


            // Only runs when at least one final callback was given. AfterIterationFunc gets the
            // full source list, failed items included; both callbacks share one unit of work, and
            // an exception here is not caught and reaches the caller.
            if (hasAfterIterationFunc || hasOnResultAction)
            {
                using (var uow = CreateUnitOfWork())
                {
                    if (hasAfterIterationFunc)
                        optionalFuncs.AfterIterationFunc(dataIterationSource);

                    if (OnResultAction != null)
                        OnResultAction(result);

                    uow.Commit();
                }
            }
        }


        #endregion

        #region Helpers methods
        /// <summary>
        /// Puts the context alerts next to the result, so alerts raised by the logic during the
        /// call reach the caller with the view model.
        /// </summary>
        protected AdapterResponseVM<TResVM> PackResponse<TResVM>(TResVM ResponseVM)
            where TResVM : IBasicViewModels
        {
            return new AdapterResponseVM<TResVM>()
            {
                Alerts = MyAlerts,
                ResponseVM = ResponseVM
            };
        }

        protected AdapterListResponseVM<TResVM> PackListResponse<TResVM>(List<TResVM> ResponseVM)
            where TResVM : IBasicViewModels
        {
            return new AdapterListResponseVM<TResVM>()
            {
                Alerts = MyAlerts,
                ResponseVM = ResponseVM
            };
        }
        #endregion
    }
}
