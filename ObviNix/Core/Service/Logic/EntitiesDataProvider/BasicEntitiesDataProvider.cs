/*
 * Maps entity types to data provider types and builds a provider for a given entity. Derived
 * classes register pairs in Init, which the constructor calls. GetDataProvider then looks up the
 * provider type for EN and creates it by reflection, passing the entity to its constructor.
 */
using ObviNix.Core.Entities.Base;
using System;
using System.Collections.Generic;

namespace ObviNix.Core.Service.Logic.EntitiesDataProvider
{
    public abstract class BasicEntitiesDataProvider : IEntitiesDataProvider
    {
        /// <summary>
        /// Se registran los posibles EntityDataProviders
        /// </summary>
        public abstract void Init();

        Dictionary<Type, Type> EntitiesDataProviders { get; set; } = new Dictionary<Type, Type>();

        public BasicEntitiesDataProvider()
        {
            Init();
        }


        public void AddType<EN , DP> ()
            where EN : IEntityBase
            where DP : ISimpleEntityDataProvider
        {

            // Registering the same entity type twice throws, since Dictionary.Add rejects
            // duplicate keys.
            EntitiesDataProviders.Add(typeof(EN), typeof(DP));
        }

        private Type GetEntityDataProvider<EN>()
            where EN : class
        {
            if (EntitiesDataProviders.ContainsKey(typeof(EN)))
            {
                return EntitiesDataProviders[typeof(EN)];
            }

            throw new Exception("No hay DataProvider registrado para el Tipo "+typeof(EN).ToString());
        }


        public DP GetDataProvider<EN , DP>(EN entity)
            where EN : class , IEntityBase
            where DP : class, EntityDataProvider<EN>
        {


            // The registered type needs a public constructor that takes the entity. If the
            // registered type is not a DP, the as cast yields null.
            return Activator.CreateInstance(GetEntityDataProvider<EN>(), entity) as DP;

        }


    }
}
