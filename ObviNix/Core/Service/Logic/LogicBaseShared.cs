/*
 * Provides ID-based CRUD over a repository created once per instance, with overridable validation
 * hooks that guard every write. Add and Update run ValidateCommon and then the create or update
 * hook. Delete loads the entity first and runs ValidateDelete on it. A write reaches the
 * repository only when its hooks return true; otherwise the method returns 0. Hooks report
 * problems into the shared application context through the Add...Validation helpers or MyAlerts.
 */
using ObviNix.Common.Context;
using ObviNix.Common.Validations;
using ObviNix.Core.Common.Context;
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Service.Dalc;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ObviNix.Core.Service.Logic
{
    public abstract class LogicBaseShared<T, R> : ILogic<T>
        where T : class, IEntityBase
        where R : IRepository<T>, new()
    {
        public R Repository;

        public LogicBaseShared()
        {
            Repository = new R();
        }

        public virtual T GetByID(long entityID)
        {
            return Repository.GetByID(entityID);
        }

        public virtual List<T> GetAll()
        {
            return Repository.GetAll();
        }

        public virtual List<T> GetByCriteria(Expression<Func<T, bool>> criteria)
        {
                return Repository.GetByCriteria(criteria);
        }

        /// <summary>
        /// Sends the criteria to the repository's advanced query instead of GetByCriteria.
        /// </summary>
        public virtual List<T> GetByCriteriaAdvance(Expression<Func<T, bool>> criteria)
        {
            return Repository.GetByCriteriaAdvance(criteria);
        }

        public virtual long Add(T entity)
        {
            // && short-circuits, so ValidateCreate runs only after ValidateCommon passes; 0 is
            // returned when either hook fails.
            if (ValidateCommon(entity) && ValidateCreate(entity))
                return Repository.Add(entity);

            return 0;
        }

        public virtual long Update(T entity)
        {
            // Updates follow the same order: ValidateCommon, then ValidateUpdate.
            if (ValidateCommon(entity) && ValidateUpdate(entity))
                return Repository.Update(entity);

            return 0;
        }

        public virtual long Delete(long entityID)
        {
            // The entity is fetched through this.GetByID, so an override of GetByID also shapes
            // what ValidateDelete receives. For a missing row, the hook gets whatever the
            // repository returns.
            if (ValidateDelete(this.GetByID(entityID)))
                return Repository.Remove(entityID);

            return 0;
        }

        public BusinessValidationCollection MyAlerts
        {
            get
            {
                return ApplicationContextCoreContainer.Instance.Alerts;
            }
        }

        protected bool HasAlerts
        {
            get
            {
                return MyAlerts.Count > 0;
            }
        }

        /// <summary>
        /// Backing store for LAContainer, created on first access and private to this instance.
        /// </summary>
        Dictionary<Type, ILogic> logicAccesorContainer = null;
        private Dictionary<Type, ILogic> LAContainer
        {
            get
            {
                if (logicAccesorContainer == null)
                {
                    logicAccesorContainer = new Dictionary<Type, ILogic>();
                }
                return logicAccesorContainer;
            }
            set
            {
                logicAccesorContainer = value;
            }
        }

        /// <summary>
        /// Validation hooks that all pass by default. An override returns false to block the write
        /// and can record the reason through the helpers below.
        /// </summary>
        protected virtual bool ValidateCommon(T entity) { return true; }

        protected virtual bool ValidateCreate(T entity) { return true; }

        protected virtual bool ValidateUpdate(T entity) { return true; }

        protected virtual bool ValidateDelete(T entity) { return true; }

        #region Validaciones

        /// <summary>
        /// Each of these helpers forwards to the context method of the same level, passing message,
        /// code and resource key unchanged.
        /// </summary>
        protected void AddErrorValidation(string message, int code = 0, string resourceKey = null)
        {
            ApplicationContextCoreContainer.Instance.AddErrorValidation(message, code, resourceKey);
        }

        protected void AddSuccessValidation(string message, int code = 0, string resourceKey = null)
        {
            ApplicationContextCoreContainer.Instance.AddSuccessValidation(message, code, resourceKey);
        }

        protected void AddWarningValidation(string message, int code = 0, string resourceKey = null)
        {
            ApplicationContextCoreContainer.Instance.AddWarningValidation(message, code, resourceKey);
        }

        protected void AddInformationValidation(string message, int code = 0, string resourceKey = null)
        {
            ApplicationContextCoreContainer.Instance.AddInformationValidation(message, code, resourceKey);
        }

        /// <summary>
        /// Passes a null message, so only the resource key identifies the error. The resource key
        /// comes first here, unlike in the helpers above.
        /// </summary>
        protected void AddBusinessValidation(string resourceKey, int cod = 0)
        {
            AddErrorValidation(null, cod, resourceKey);
        }

        #endregion

        /// <summary>
        /// Adds straight to MyAlerts with a message and a code, bypassing the context's
        /// level-specific methods.
        /// </summary>
        protected void AddAlert(string AlertMsg, int errorCode = 0)
        {
            this.MyAlerts.Add(
                new BusinessValidation()
                {
                    Message = AlertMsg,
                    ErrorCode = errorCode
                }
                );
        }

        /// <summary>
        /// Also returns a new empty Res, letting a method record the alert and return a placeholder
        /// entity in one statement.
        /// </summary>
        protected Res AddAlert<Res>(string AlertMsg, int errorCode = 0)
            where Res : class, IEntityBase, new()
        {
            this.MyAlerts.Add(
               new BusinessValidation()
               {
                   Message = AlertMsg,
                   ErrorCode = errorCode
               }
               );

            return new Res();
        }

        /// <summary>
        /// Conocida como Logic Accesor Contenedor de accesores a negocios
        /// Determina si una instancia de un negocio está disponible en el accesor si no, la crea e incorpora al storage para usarla localmente.
        /// reduce las declaraciones para cada referencia a un accesor
        /// </summary>
        /// <typeparam name="L">Type de logica que estamos utilizando.</typeparam>
        /// <returns></returns>
        protected internal L LA<L>()
            where L : class, ILogic
        {
            // The first call for L creates it with L's public parameterless constructor; later
            // calls on this object reuse that instance.
            Type logicType = typeof(L);
            if (!this.LAContainer.ContainsKey(logicType))
            {
                this.LAContainer.Add(logicType, Activator.CreateInstance<L>());
            }
            return this.LAContainer[logicType] as L;
        }

    }
}
