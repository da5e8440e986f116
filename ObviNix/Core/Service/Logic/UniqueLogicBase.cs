/*
 * Adds lookup by string key to the entity-based logic, passing it straight to the unique
 * repository's GetByKey.
 */
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Service.Dalc;

namespace ObviNix.Core.Service.Logic
{

    public abstract class UniqueLogicBase<T,R> : LogicBase<T, R> , IUniqueLogic<T>
        where T : class, IUniqueEntityBase
        where R : IUniqueRepository<T>, new()
    {

        public T GetByKey(string key)
        {
            return Repository.GetByKey(key);
        }


    }
}
