/*
 * Declares the registry contract that maps entity types to provider types, and the provider
 * contract that exposes the entity it serves.
 */
using ObviNix.Core.Entities.Base;

namespace ObviNix.Core.Service.Logic.EntitiesDataProvider
{
    public interface IEntitiesDataProvider
    {
        void AddType<EN , DP>()
            where EN : IEntityBase
            where DP : ISimpleEntityDataProvider;
        void Init();
    }

    public interface EntityDataProvider<EN> : ISimpleEntityDataProvider
        where EN : class , IEntityBase
    {
        EN Entity { get; set; }



    }
}
