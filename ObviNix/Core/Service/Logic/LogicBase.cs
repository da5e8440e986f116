/*
 * Provides entity-based CRUD over a repository created once per instance, plus helpers for alerts,
 * logging, resources and reaching other logic classes. Alerts go into the shared application
 * context, so HasAlerts sees every alert added in the current context, not just this instance's.
 * GetAll can serve from a static cache and passes its list through an overridable ordering hook.
 * Add, Update and Delete hand back the same entity they received.
 */
using ObviNix.Common.Context;
using ObviNix.Common.Log;
using ObviNix.Common.Resources;
using ObviNix.Common.Validations;
using ObviNix.Core.Common.Context;
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Service.Dalc;
using System;
using System.Collections.Generic;
using System.Text;

namespace ObviNix.Core.Service.Logic
{
    public abstract partial class LogicBase<T,R> : ILogical<T>
        where T : class, IEntityBase
        where R : IRepository<T>,new()
    {
        public R Repository;
        public LogicBase()
        {
            Repository = new R();
        }

        /// <summary>
        /// Backing store for LAContainer, created lazily on first access.
        /// </summary>
        Dictionary<Type, ILogic> logicAccesorContainer = null;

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

        protected ILogger Logger
        {
            get { return LoggerContainer.Instance; }
        }

        protected IResourceManager ResourceManager
        {
            get
            {
                return CustomResourceManagerContainer.Instance; 
            }
        }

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
        /// The entity passed in carries the ID to look for.
        /// </summary>
        public virtual T GetByID(T entity)
        {
            return Repository.GetByID(entity.EntityID);
        }

        public virtual T Add(T entity)
        {
            // Active is forced to true before saving. Whatever Repository.Add returns is not used,
            // and the input entity is returned.
            entity.Active = true;
            Repository.Add(entity);
            return entity;
        }

        public virtual T Delete(T entity)
        {
            // The entity is removed by its EntityID and handed back unchanged.
            Repository.Remove(entity.EntityID);
            return entity;
        }

        public virtual T Update(T entity)
        {
            Repository.Update(entity);
            return entity;
        }

        /// <summary>
        /// Derived classes return true to turn on the static GetAll cache.
        /// </summary>
        protected virtual bool UseCacheGetAll { get { return false; } }
        /// <summary>
        /// Because this is static, one list is shared by every instance of the same closed
        /// LogicBase&lt;T,R&gt; type. It is filled on the first cached GetAll, and this class never
        /// clears it.
        /// </summary>
        private static List<T> CacheGetAllContainer { get; set; }

        public virtual List<T> GetAll()
        {
            if (UseCacheGetAll)
            {
                if (LogicBase<T,R>.CacheGetAllContainer == null)
                {
                    LogicBase<T, R>.CacheGetAllContainer = Repository.GetAll();
                }
                // The cached list itself goes to ApplyOrderToGetAll, so an override that sorts in
                // place also changes the cache for later calls.
                return ApplyOrderToGetAll(LogicBase<T,R>.CacheGetAllContainer);
            }
            else
            {
                return ApplyOrderToGetAll(Repository.GetAll());
            }
        }

        /// <summary>
        /// Ordering hook; the default returns the list as it is.
        /// </summary>
        protected virtual List<T> ApplyOrderToGetAll(List<T> Entities)
        {
            return Entities;
        }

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
        /// The message text comes from ResourceManager for ResourceKey.
        /// </summary>
        protected void AddAlertFromResources(string ResourceKey, int errorCode = 0)
        {
            this.MyAlerts.Add(
                new BusinessValidation()
                {
                    Message = this.ResourceManager.GetString(ResourceKey),
                    ErrorCode = errorCode
                }
                );
        }

        /// <summary>
        /// Records the alert and returns a new empty Res, so a method can return a placeholder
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

        protected Res AddAlertFromResources<Res>(string ResourceKey, int errorCode = 0)
           where Res : class, IEntityBase, new()
        {
            this.MyAlerts.Add(
               new BusinessValidation()
               {
                   Message = this.ResourceManager.GetString(ResourceKey),
                   ErrorCode = errorCode
               }
               );

            return new Res();
        }

        /// <summary>
        /// Returns one instance per logic type L for this object. The first call creates it with
        /// L's public parameterless constructor, and later calls reuse it. Instances are not shared
        /// between different LogicBase objects.
        /// </summary>
        protected internal L LA<L>()
            where L : class, ILogic
        {
            Type logicType = typeof(L);
            if (!this.LAContainer.ContainsKey(logicType))
            {
                this.LAContainer.Add(logicType, Activator.CreateInstance<L>());
            }
            return this.LAContainer[logicType] as L;
        }

    }
}
