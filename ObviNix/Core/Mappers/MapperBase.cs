using System.Collections.Generic;
using System.Linq;
using ObviNix.Common.ViewModels;
using ObviNix.Core.Entities;
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Entities.Entities;
using ObviNix.Core.Entities.Interfaces.Business;
using ObviNix.Core.ViewModels;
using ObviNix.Core.ViewModels.Interfaces;
using ObviNix.Entities;
using ObviNix.Mappers;
using ObviNix.ViewModels;

namespace ObviNix.Core.Mappers
{
    /// <summary>
    /// Clase base para cualquier Mapper, con tipos base
    /// </summary>
    /// <typeparam name="VM">Tipo ViewModel que representa a la entidad</typeparam>
    /// <typeparam name="EN">Tipo Entidad de Negocio</typeparam>
    public abstract class MapperBase<VM, EN> : MapperBase<VM, EN, SingleDataRequestVM, MultipleDataRequestVM<VM>,
                                                RequestVM<VM>, SingleDataResponseVM<VM>, MultipleDataResponseVM<VM>,
                                                ResponseVM<long>, SingleDataRequest, MultipleDataRequest<EN>,
                                             EntityRequest<EN>, SingleDataResponse<EN>, MultipleDataResponse<EN>, EntityResponse<long>>
          where VM : class, IViewModelBase
          where EN : class, IEntityBase
    {
    }

    /// <summary>
    /// Clase base para cualquier Mapper
    /// </summary>
    /// <typeparam name="VM">Tipo ViewModel que representa a la entidad</typeparam>
    /// <typeparam name="EN">Tipo Entidad de Negocio</typeparam>
    /// <typeparam name="SDReqVM">Tipo ViewModel de Request de unico item</typeparam>
    /// <typeparam name="MDReqVM">Tipo ViewModel de Request multiple de items</typeparam>
    /// <typeparam name="ERReqVM">Tipo Entidad de Request de Entidad</typeparam>
    /// <typeparam name="SDResVM">Tipo ViewModel de Response de unico item</typeparam>
    /// <typeparam name="MDResVM">Tipo ViewModel de Response multiple de items</typeparam>
    /// <typeparam name="ERResVM">Tipo Entidad de Response de Entidad</typeparam>
    /// <typeparam name="SDReq">Tipo Entidad de Request de unico item</typeparam>
    /// <typeparam name="MDReq">Tipo Entidad Request de multiple de items</typeparam>
    /// <typeparam name="ERReq">Tipo Entidad de Request de Entidad</typeparam>
    /// <typeparam name="SDRes">Tipo Entidad de Response de unico item</typeparam>
    /// <typeparam name="MDRes">Tipo Entidad de Response de multiples items</typeparam>
    /// <typeparam name="ERRes">Tipo Entidad de Response de Entidad</typeparam>
    public abstract class MapperBase<VM, EN, SDReqVM, MDReqVM, ERReqVM, SDResVM, MDResVM, ERResVM, SDReq,
                             MDReq, ERReq, SDRes, MDRes, ERRes> : IMapper<VM, EN, SDReqVM, MDReqVM, ERReqVM, SDResVM, MDResVM, ERResVM, SDReq, MDReq, ERReq, SDRes, MDRes, ERRes>
         where VM : class, IViewModelBase
        where EN : class, IEntityBase
        where SDReqVM : class, ISingleDataRequestVM, new()
        where MDReqVM : class, IMultipleDataRequestVM<VM>, new()
        where ERReqVM : class, IRequestVM<VM>, new()
        where SDResVM : class, ISingleDataResponseVM<VM>, new()
        where MDResVM : class, IMultipleDataResponseVM<VM>, new()
        where ERResVM : class, IResponseVM<long>, new()
        where SDReq : class, ISingleDataRequest, new()
        where MDReq : class, IMultipleDataRequest<EN>, new()
        where ERReq : class, IEntityRequest<EN>, new()
        where SDRes : class, ISingleDataResponse<EN>, new()
        where MDRes : class, IMultipleDataResponse<EN>, new()
        where ERRes : class, IEntityResponse<long>, new()
    {
        #region Atributos Privados

        /// <summary>
        /// Mapper interno
        /// </summary>
        private DefaultMapper innerMapper;

        #endregion

        #region Propiedades

        /// <summary>
        /// Obtiene el mapper interno
        /// donde se agregan las equivalencias de tipo requeridas
        /// </summary>
        protected IMapperGeneric InnerMapper
        {
            // The inner mapper and its equivalences are built on first access, not in the
            // constructor, so AddTypeEquivalences runs once and an override can call
            // AddTypeEquivalence, which reads this property again.
            get
            {
                if (innerMapper == null)
                {
                    // The field is assigned before AddTypeEquivalences runs; otherwise the nested
                    // InnerMapper access from AddTypeEquivalence would see null and recurse
                    // without end.
                    innerMapper = new DefaultMapper(false);
                    AddTypeEquivalences();
                }
                return innerMapper;
            }
        }

        #endregion

        #region IMapperGeneric Implementation

        /// <summary>
        /// Se agregan las equivalencias de tipo posibles
        /// </summary>
        protected abstract void AddTypeEquivalences();

        /// <summary>
        /// Obtiene la lista de equivalencias de InnerMapper
        /// </summary>
        /// <returns>Lista de equivalencias de InnerMapper</returns>
        public Dictionary<System.Type, System.Type> GetInnerMapperEquivalences()
        {
            // Reading through InnerMapper makes sure the equivalences have been registered before
            // they are handed out, which AddRelatedMapper relies on for the related mapper.
            return InnerMapper.TypeEquivalences;
        }

        /// <summary>
        /// Lista de equivalencias de tipo:
        /// "SourceType": "DestinyType"
        /// </summary>
        public Dictionary<System.Type, System.Type> TypeEquivalences { get { return InnerMapper.TypeEquivalences; } }

        /// <summary>
        /// Metodo de mapeo de entidades de un tipo a otro
        /// </summary>
        /// <typeparam name="TFrom">Tipo origen</typeparam>
        /// <typeparam name="TTo">Tipo destino</typeparam>
        /// <param name="entityFrom">Item a mapear</param>
        /// <param name="entityTo">Parametro opcional de inicializacion</param>
        public TTo Map<TFrom, TTo>(TFrom entityFrom, object entityTo = null)
        {
            // Every mapping goes through the inner mapper, so only type pairs registered on it can
            // be mapped.
            return InnerMapper.Map<TFrom, TTo>(entityFrom, entityTo);
        }

        /// <summary>
        /// Metodo de mapeo de entidad a ViewModel
        /// </summary>
        /// <typeparam name="TSource">Tipo origen</typeparam>
        /// <typeparam name="TDestiny">Tipo destino</typeparam>
        /// <param name="source">Item a mapear</param>
        /// <returns>Item mapeado a ViewModel</returns>
        public TDestiny MapEntityToViewModel<TSource, TDestiny>(TSource source)
            where TSource : IEntityContainerGeneric
            where TDestiny : IViewModelContainer
        {
            return Map<TSource, TDestiny>(source);
        }

        /// <summary>
        /// Metodo de mapeo de ViewModel a entidad
        /// </summary>
        /// <typeparam name="TSource">Tipo origen</typeparam>
        /// <typeparam name="TDestiny">Tipo destino</typeparam>
        /// <param name="source">Item a mapear</param>
        /// <returns>Item mapeado a entidad</returns>
        public virtual TDestiny MapViewModelToEntity<TSource, TDestiny>(TSource source)
            where TSource : IViewModelContainer
            where TDestiny : IEntityContainerGeneric
        {
            return Map<TSource, TDestiny>(source);
        }

        /// <summary>
        /// Mapeo de entidad a ViewModel de tipo custom
        /// </summary>
        /// <typeparam name="TCurrentSource">Tipo origen</typeparam>
        /// <typeparam name="TCurrentDestiny">Tipo destino</typeparam>
        /// <param name="source">Item a mapear</param>
        /// <param name="destiny">Item que representa el objeto destino, si es null sera instanciado internamente</param>
        public void MapEntityToViewModelCustom<TCurrentSource, TCurrentDestiny>(TCurrentSource source,
            TCurrentDestiny destiny)
             where TCurrentSource : IEntityContainerGeneric
             where TCurrentDestiny : IViewModelContainer
        {
            // Types are compared exactly, so a subclass of a response type does not match and no
            // custom step runs; pairs not listed here are silently ignored.
            if (typeof(TCurrentSource) == typeof(ERRes) &&
                typeof(TCurrentDestiny) == typeof(ERResVM))
            {
                // The cast through object is needed because the compiler cannot convert a generic
                // parameter straight to another unrelated generic parameter; the type check above
                // makes it succeed.
                MapCustom((ERRes)(object)source, (ERResVM)(object)destiny);
            }
            else if (typeof(TCurrentSource) == typeof(SDRes) &&
                typeof(TCurrentDestiny) == typeof(SDResVM))
            {
                MapCustom((SDRes)(object)source, (SDResVM)(object)destiny);
            }
            else if (typeof(TCurrentSource) == typeof(MDRes) &&
                typeof(TCurrentDestiny) == typeof(MDResVM))
            {
                MapCustom((MDRes)(object)source, (MDResVM)(object)destiny);
            }
        }

        /// <summary>
        /// Mapeo de ViewModel a entidad de tipo Custom
        /// </summary>
        /// <typeparam name="TCurrentSource">Tipo origen</typeparam>
        /// <typeparam name="TCurrentDestiny">Tipo destino</typeparam>
        /// <param name="source">Item a mapear</param>
        /// <param name="destiny">Item que representa el objeto destino, si es null sera instanciado internamente</param>
        public void MapViewModelToEntityCustom<TCurrentSource, TCurrentDestiny>(TCurrentSource source,
                                                                                TCurrentDestiny destiny)
             where TCurrentSource : IViewModelContainer
             where TCurrentDestiny : IEntityContainerGeneric
        {
            // Only the three request pairs are routed; any other source and destination
            // combination falls through with no custom step.
            if (typeof(TCurrentSource) == typeof(SDReqVM) &&
              typeof(TCurrentDestiny) == typeof(SDReq))
            {
                MapCustom((SDReqVM)(object)source, (SDReq)(object)destiny);
            }
            else if (typeof(TCurrentSource) == typeof(MDReqVM) &&
               typeof(TCurrentDestiny) == typeof(MDReq))
            {
                MapCustom((MDReqVM)(object)source, (MDReq)(object)destiny);
            }
            else if (typeof(TCurrentSource) == typeof(ERReqVM) &&
               typeof(TCurrentDestiny) == typeof(ERReq))
            {
                MapCustom((ERReqVM)(object)source, (ERReq)(object)destiny);
            }
        }

        /// <summary>
        /// Mapeo de mapeo customizado de response de entidad
        /// </summary>
        /// <param name="source">Item origen a mapear</param>
        /// <param name="destiny">Item que representa el objeto destino</param>
        public virtual void MapCustom(ERRes source, ERResVM destiny)
        {
        }

        /// <summary>
        /// Mapeo customizado de request de unico item
        /// </summary>
        /// <param name="source">Item origen a mapear</param>
        /// <param name="destiny">Item que representa el objeto destino</param>
        public virtual void MapCustom(SDReqVM source, SDReq destiny)
        {
        }

        /// <summary>
        /// Mapeo customizado de request de multiples items
        /// </summary>
        /// <param name="source">Item origen a mapear</param>
        /// <param name="destiny">Item que representa el objeto destino</param>
        public virtual void MapCustom(MDReqVM source, MDReq destiny)
        {
        }

        /// <summary>
        /// Mapeo customizado de viewmodel a entidad
        /// </summary>
        /// <param name="source">Item origen a mapear</param>
        /// <param name="destiny">Item que representa el objeto destino</param>
        public virtual void MapCustom(VM source, EN destiny)
        {
        }

        /// <summary>
        /// Mapeo customizado de entity a viewmodel
        /// </summary>
        /// <param name="source">Item origen a mapear</param>
        /// <param name="destiny">Item que representa el objeto destino</param>
        public virtual void MapCustom(EN source, VM destiny)
        {
        }

        /// <summary>
        /// Mapeo customizado de response de unico item
        /// </summary>
        /// <param name="source">Item origen a mapear</param>
        /// <param name="destiny">Item que representa el objeto destino</param>
        public virtual void MapCustom(SDRes source, SDResVM destiny)
        {
            // Delegates to the item-level overload so a subclass only has to override
            // MapCustom(EN, VM) to cover single-item responses; source.Entity and destiny.Entity
            // are passed as they are, including null.
            MapCustom(source.Entity, destiny.Entity);
        }

        /// <summary>
        /// Mapeo customizado de request de entidad
        /// </summary>
        /// <param name="source">Item origen a mapear</param>
        /// <param name="destiny">Item que representa el objeto destino</param>
        public virtual void MapCustom(ERReqVM source, ERReq destiny)
        {
            // Delegates to the item-level overload so overriding MapCustom(VM, EN) also covers
            // entity requests.
            MapCustom(source.Entity, destiny.Entity);
        }

        /// <summary>
        /// Mapeo customizado de respones de multiples items
        /// </summary>
        /// <param name="source">Item origen a mapear</param>
        /// <param name="destiny">Item que representa el objeto destino</param>
        public virtual void MapCustom(MDRes source, MDResVM destiny)
        {
            // The destination list drives the loop, so records present only in the source are
            // never visited by the custom step.
            foreach (var destinyItem in destiny.ListResult)
            {
                // Items are paired by EntityID rather than by position, so order may differ
                // between the lists. With no match the record is null and MapCustom(EN, VM)
                // receives it; with duplicate IDs only the first record is used. Each lookup scans
                // the whole source list, so n items cost about n*n comparisons, e.g. 1,000 items
                // take up to a million.
                var entityItem = source.ListResult.Where(s => s.EntityID == destinyItem.EntityID).FirstOrDefault();
                MapCustom(entityItem, destinyItem);
            }
        }

        /// <summary>
        /// Metodo que agrega una nueva equivalencia de mapeo de tipos
        /// </summary>
        /// <typeparam name="TFrom">Tipo origen</typeparam>
        /// <typeparam name="TTO">Tipo destino</typeparam>
        public void AddTypeEquivalence<TFrom, TTO>()
        {
            // Registration goes through InnerMapper, which builds the inner mapper on first use.
            InnerMapper.AddTypeEquivalence<TFrom, TTO>();
        }

        #endregion

    }


    /// <summary>
    /// Interfaz de base de Mapper
    /// </summary>
    /// <typeparam name="VM">Tipo ViewModel que representa a la entidad</typeparam>
    /// <typeparam name="EN">Tipo Entidad de Negocio</typeparam>
    /// <typeparam name="SDReqVM">Tipo ViewModel de Request de unico item</typeparam>
    /// <typeparam name="MDReqVM">Tipo ViewModel de Request multiple de items</typeparam>
    /// <typeparam name="ERReqVM">Tipo Entidad de Request de Entidad</typeparam>
    /// <typeparam name="SDResVM">Tipo ViewModel de Response de unico item</typeparam>
    /// <typeparam name="MDResVM">Tipo ViewModel de Response multiple de items</typeparam>
    /// <typeparam name="ERResVM">Tipo Entidad de Response de Entidad</typeparam>
    /// <typeparam name="SDReq">Tipo Entidad de Request de unico item</typeparam>
    /// <typeparam name="MDReq">Tipo Entidad Request de multiple de items</typeparam>
    /// <typeparam name="ERReq">Tipo Entidad de Request de Entidad</typeparam>
    /// <typeparam name="SDRes">Tipo Entidad de Response de unico item</typeparam>
    /// <typeparam name="MDRes">Tipo Entidad de Response de multiples items</typeparam>
    /// <typeparam name="ERRes">Tipo Entidad de Response de Entidad</typeparam>
    public interface IMapper<VM, EN, SDReqVM, MDReqVM, ERReqVM, SDResVM, MDResVM, ERResVM, SDReq, MDReq, ERReq, SDRes,
        MDRes, ERRes> : IMapperGeneric
                                                                        where VM : class, IViewModelBase
                                                                        where EN : class, IEntityBase
                                                                        where SDReqVM : ISingleDataRequestVM, new()
                                                                        where MDReqVM : IMultipleDataRequestVM<VM>, new()
                                                                        where ERReqVM : IRequestVM<VM>, new()
                                                                        where SDResVM : ISingleDataResponseVM<VM>, new()
                                                                        where MDResVM : IMultipleDataResponseVM<VM>, new()
                                                                        where ERResVM : IResponseVM<long>, new()
                                                                        where SDReq : ISingleDataRequest, new()
                                                                        where MDReq : IMultipleDataRequest<EN>, new()
                                                                        where ERReq : IEntityRequest<EN>, new()
                                                                        where SDRes : ISingleDataResponse<EN>, new()
                                                                        where MDRes : IMultipleDataResponse<EN>, new()
                                                                        where ERRes : IEntityResponse<long>, new()
    {
        // Maps a record container to its screen-side container through the registered
        // equivalences.
        TDestiny MapEntityToViewModel<TSource, TDestiny>(TSource source)
            where TSource : IEntityContainerGeneric
            where TDestiny : IViewModelContainer;

        TDestiny MapViewModelToEntity<TSource, TDestiny>(TSource source)
             where TSource : IViewModelContainer
             where TDestiny : IEntityContainerGeneric;

        // Each MapCustom overload is a hook called after the default mapping for one request or
        // response pair.
        void MapCustom(ERReqVM source, ERReq destiny);

        void MapCustom(SDReqVM source, SDReq destiny);

        void MapCustom(MDReqVM source, MDReq destiny);

        void MapCustom(ERRes source, ERResVM destiny);

        void MapCustom(SDRes source, SDResVM destiny);

        void MapCustom(MDRes source, MDResVM destiny);

        void MapCustom(VM source, EN destiny);

        void MapCustom(EN source, VM destiny);
    }
}
