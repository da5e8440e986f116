/*
 * Base data provider that keeps the entity it was built with, matching the single-argument
 * constructor that GetDataProvider calls by reflection.
 */
using ObviNix.Core.Entities.Base;

namespace ObviNix.Core.Service.Logic.EntitiesDataProvider
{
    public abstract class BasicEntityDataProvider<EN> : EntityDataProvider<EN>
        where EN : class , IEntityBase
    {
        public EN Entity { get; set; }


        public BasicEntityDataProvider(EN entity)
        {
            this.Entity = entity;
        }
    }
}
