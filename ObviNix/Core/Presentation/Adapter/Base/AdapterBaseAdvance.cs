/*
 * Entity-level adapter base that calls a logic object directly, without view-model mapping, and
 * returns entities or long results. Reads (GetByID, GetAll, GetByCriteria) call the logic with no
 * unit of work, while Add, Update and Delete each run in a unit of work that is committed after
 * the logic returns. The CloseConnectionOnFinish flag, set by MarkToCloseConnectionOnFinish,
 * decides whether CreateUnitOfWork uses UnitOfWork.Create() or an explicit parameter that closes
 * the connection. The flag has to be set before a write for that write to use it.
 */
using ObviNix.Common.Context;
using ObviNix.Common.Validations;
using ObviNix.Core.Common.Context;
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Presentation.Adapter.Base;
using ObviNix.Core.Service.Dalc.ORM;
using ObviNix.Core.Service.Logic;
using ObviNix.Mappers;
using System.Transactions;
using ObviNix.Core.ViewModels.Interfaces;
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace ObviNix.Core.Presentation.Adapter.Base
{

    /// <summary>
    /// T is the entity type and L the logic class, created through its parameterless constructor.
    /// </summary>
    public abstract class AdapterBaseAdvance<T, L> : IAdapter<T>
        where T : IEntityBase
        where L : class, ILogic<T>, new()
    {
        #region Variables
        /// <summary>
        /// Created once in the constructor and reused by every operation on this instance.
        /// </summary>
        protected L logic;

        public DefaultMapper mapper;

        /// <summary>
        /// False until MarkToCloseConnectionOnFinish is called; no member shown here sets it back
        /// to false.
        /// </summary>
        protected bool CloseConnectionOnFinish { get; set; }

        #endregion

        #region Propertys

        /// <summary>
        /// Alerts de negocio, estará vinculada con el contexto actual
        /// </summary>
        public BusinessValidationCollection MyAlerts { get { return ApplicationContextCoreContainer.Instance.Alerts; } }

        /// <summary>
        /// Determina si esta clase tiene errores de negocio
        /// </summary>
        public bool HasAlerts
        {
            // True as soon as the shared context holds any alert, including alerts raised outside
            // this adapter.
            get { return MyAlerts.Count > 0; }
        }
        #endregion

        #region Constructor
        public AdapterBaseAdvance()
        {
            logic = new L();
        }
        #endregion

        #region get mapper
        public DefaultMapper Mapper
        {
            get
            {
                if (mapper == null) mapper = new DefaultMapper(false);
                return mapper;
            }
        }
        #endregion

        #region Public methods

        #region calling logic

        public virtual T GetByID(long ID)
        {
            // Calls the logic without opening a unit of work, unlike the write methods below.
            return logic.GetByID(ID);
        }

        public virtual List<T> GetAll()
        {
            return logic.GetAll();
        }

        public virtual List<T> GetByCriteria(Expression<Func<T, bool>> criteria)
        {
            return logic.GetByCriteria(criteria);
        }

        public virtual long Add(T entity)
        {
            // The logic's long result is returned only after Commit; if the logic throws, the unit
            // of work is disposed uncommitted.
            using (UnitOfWork uow = CreateUnitOfWork())
            {
                long result = logic.Add(entity);
                uow.Commit();
                return result;
            }
        }

        public virtual long Update(T entity)
        {
            using (UnitOfWork uow = CreateUnitOfWork())
            {
                long result = logic.Update(entity);
                uow.Commit();
                return result;
            }
        }

        public virtual long Delete(long entityID)
        {
            using (UnitOfWork uow = CreateUnitOfWork())
            {
                var result = logic.Delete(entityID);
                uow.Commit();
                return result;
            }
        }

        protected UnitOfWork CreateUnitOfWork()
        {
            // Without the flag, UnitOfWork.Create() is used and its defaults apply.
            if(!CloseConnectionOnFinish)
                return UnitOfWork.Create();

            return new UnitOfWork(new UnitOfWorkParam { CloseConnectionOnFinish = true });
        }

        protected UnitOfWork CreateUnitOfWorkWithOutTransaction()
        {
            if (!CloseConnectionOnFinish)
                return new UnitOfWork(new UnitOfWorkParam(false));

            return new UnitOfWork(new UnitOfWorkParam(false) { CloseConnectionOnFinish = true });
        }
        protected UnitOfWork CreateUnitOfWorkWithDirtyData()
        {
            // Unlike the other factories, the dirty-data ones never set CloseConnectionOnFinish,
            // whatever the flag holds.
            return new UnitOfWork(new UnitOfWorkParam(false) { IsolationLevel = IsolationLevel.ReadUncommitted });
        }

        protected UnitOfWork CreateUnitOfWorkWithDirtyData(int timeout = 60)
        {
            return new UnitOfWork(new UnitOfWorkParam(false) { TransactionTimeOut = timeout, IsolationLevel = IsolationLevel.ReadUncommitted });
        }

        public void MarkToCloseConnectionOnFinish()
        {
            CloseConnectionOnFinish = true;
        }

        public UnitOfWork CreateUnitOfWorkWithTimeOut(int pTimeout, bool pUseTransaction)
        {
            // Also ignores CloseConnectionOnFinish and sets only the timeout and transaction use.
            return new UnitOfWork(new UnitOfWorkParam { TransactionTimeOut = pTimeout, UseTransaction = pUseTransaction });
        }
        #endregion

        #region Common Actions

        /// <summary>
        /// Same map, call, map, commit and pack sequence as in AdapterBase, but its unit of work
        /// follows this class's CloseConnectionOnFinish flag.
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


        #endregion

        #endregion



        #region Helpers methods
        protected AdapterResponseVM<TResVM> PackResponse<TResVM>(TResVM ResponseVM)
            where TResVM : IBasicViewModels
        {
            return new AdapterResponseVM<TResVM>()
            {
                Alerts = MyAlerts,
                ResponseVM = ResponseVM
            };
        }

        #endregion

    }


    


}
