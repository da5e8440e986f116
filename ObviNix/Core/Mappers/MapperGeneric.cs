using System;
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Entities.Interfaces.Business;
using ObviNix.Core.ViewModels;
using ObviNix.Core.ViewModels.Interfaces;
using ObviNix.Entities;
using ObviNix.Mappers;
using ObviNix.ViewModels;

namespace ObviNix.Core.Mappers
{
    /// <summary>
    /// Clase base para todos los Mappers genericos
    /// </summary>
    /// <typeparam name="VM">Tipo ViewModel de tipo base</typeparam>
    /// <typeparam name="EN">Tipo Entidad de tipo base</typeparam>
    public class MapperGeneric<VM, EN> : MapperBase<VM, EN>
        where VM : class, IViewModelBase
        where EN : class, IEntityBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MapperGeneric()
        {
            // The constructor runs AddRelatedMappers, so subclass field initializers run first but
            // subclass constructor bodies run after it; an override must not depend on state those
            // bodies set.
            AddRelatedMappers();
        }

        /// <summary>
        /// Se agregan las equivalencias de tipo posibles
        /// </summary>
        protected override void AddTypeEquivalences()
        {
            // Both directions are registered so the same mapper can turn a record into its screen
            // object and back.
            AddTypeEquivalence<VM, EN>();
            AddTypeEquivalence<EN, VM>();
        }

        /// <summary>
        /// Se agregan todos los mappers relacionados de tipo 'IEntityBase'
        /// </summary>
        protected virtual void AddRelatedMappers()
        {
        }

        /// <summary>
        /// Se agrega un Mapper relacionado
        /// </summary>
        /// <typeparam name="RMap">Tipo Mapper</typeparam>
        protected void AddRelatedMapper<RMap>()
            where RMap : IMapperGeneric
        {
            // RMap needs a public parameterless constructor or this call throws; its own
            // equivalences are built when it is asked for them.
            var innerMapper = Activator.CreateInstance(typeof (RMap)) as IMapperGeneric;
            foreach (var pair in innerMapper.GetInnerMapperEquivalences())
            {
                // Pairs already registered here win over the related mapper's, and duplicates are
                // skipped so Dictionary.Add never throws on a repeated source type.
                if (!InnerMapper.GetInnerMapperEquivalences().ContainsKey(pair.Key))
                {
                    InnerMapper.TypeEquivalences.Add(pair.Key, pair.Value);
                }
            }
        }
    }
}
