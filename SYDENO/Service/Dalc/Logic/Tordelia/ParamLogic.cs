/*
 * Stores key/value Param rows, stamping TimeStamp with the local time on every add and update. The
 * row whose Key is "EntityID" serves as a counter. GenerateEntityID reads that row, increments it
 * and writes it back through this class's Update, or creates it at 1 when it is absent.
 * UpdateRepositorySchema runs the repository's schema step, then deletes leftover Queue rows
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObviNix.Core.Entities;
using ObviNix.Core.Entities.Entities;
using ObviNix.Core.Entities.Interfaces.Business;
using ObviNix.Core.Service.Dalc;
using SYDENO.AbstractEntities.Tordelia;
using SYDENO.Entities.Tordelia;
using SYDENO.Service.Dalc.Tordelia;
using SYDENO.Service.Logic.Tordelia;
using Param = SYDENO.Entities.Tordelia.Param;

namespace SYDENO.Service.Dalc.Logic.Tordelia
{
    public class ParamLogic: ObviNix.Core.Service.Logic.GenericLogic<Param, ParamDALC>
    {
        #region Variable Declaration
        /// <summary>
        /// Key of the Param row whose Value holds the last issued ID as a decimal string.
        /// </summary>
        private const string ENTITYID_PARAM_KEY = "EntityID";
        #endregion

        #region Constructors
        public ParamLogic()
        {
        }
        #endregion

        #region Methods
        public override IEntityResponse<long> Add(IEntityRequest<Param> request)
        {
            SetDefaultValues(request.Entity);
            return base.Add(request);
        }

        public override IEntityResponse<long> Update(IEntityRequest<Param> request)
        {
            SetDefaultValues(request.Entity);
            return base.Update(request);
        }

        /// <summary>
        /// Both Add and Update call this before the base call, so every Param saved through this
        /// class gets a fresh timestamp, including the counter row.
        /// </summary>
        private void SetDefaultValues(Param entity)
        {
            entity.TimeStamp = DateTime.Now;
        }
        #endregion

        #region Utilitarian Methods
        public IEntityResponse<long> GenerateEntityID()
        {
            MultipleDataRequest<Param> paramDataRequest = new MultipleDataRequest<Param>();
            paramDataRequest.Criteria = e => (e.Key == ENTITYID_PARAM_KEY);

            IMultipleDataResponse<Param> paramDataResponse = GetByCriteria(paramDataRequest);

            long id = 0;

            // When several rows share the key, only the first one returned is used. Example: a
            // stored Value of "41" becomes "42", 42 is returned and the row is saved. A
            // non-numeric Value makes Convert.ToInt64 throw before anything is saved.
            if (paramDataResponse.ListResult.Count > 0)
            {
                Param counterParam = paramDataResponse.ListResult[0];

                counterParam.Value = (Convert.ToInt64(counterParam.Value) + 1).ToString();
                id = Convert.ToInt64(counterParam.Value);

                Update(new EntityRequest<Param>() { Entity = counterParam });
            }
            else
            {
                // On the first call there is no counter row, so the call returns 1 and creates the
                // row with Value "1"; the next call returns 2.
                id = 1;

                Param counterParam = new Param();
                counterParam.Key = ENTITYID_PARAM_KEY;
                counterParam.Value = id.ToString();
                Add(new EntityRequest<Param>() { Entity = counterParam });
            }

            return new EntityResponse<long>() { Result = id };
        }

        /// <summary>
        /// Método que se encarga de ejecutar los scripts relacionados con la base de datos.
        /// </summary>
        public void UpdateRepositorySchema()
        {
            this.Repository.UpdateRepositorySchema();

            //Remove Queue from local database old and where CardID equals null 
            QueueDALC queueDalc = new QueueDALC();
            // Deletion goes through QueueDALC, not QueueLogic, and each row is logged at Error
            // level with its ID and amount before it is removed.
            foreach (Queue queue in queueDalc.GetByCriteria(e => (e.CardID == null || (e.TicketGlobalNumber == null && e.QueueType == (int)QueueType.Charge))))
            {
                ObviNix.Common.Log.LoggerContainer.Instance.AddLog(string.Format("Queue eliminada por ser antigua y no haber sido enviada al LG: QueueID={0}, Importe={1}", queue.EntityID.ToString(), queue.Amount.ToString()), logLvl: ObviNix.Common.Log.LogLevel.Error);
                queueDalc.Remove(queue.EntityID);
            }

        }
        #endregion
    }
}
