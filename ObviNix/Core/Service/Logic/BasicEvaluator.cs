/*
 * Provides a static factory for evaluators that wrap one entity: Build creates M through its
 * public parameterless constructor, then sets the protected Entity on it.
 */
namespace ObviNix.Core.Service.Logic
{
    public abstract class BasicEvaluator<E, M>
        where E : class, new()
        where M : BasicEvaluator<E, M>, new()
    {
        protected E Entity { get; set; }

        protected BasicEvaluator()
        {
        }

        private BasicEvaluator(E entity)
        {
            this.Entity = entity;
        }

        public static M Build(E entity)
        {
            var me = new M();

            me.Entity = entity;
            return me;
        }
    }
}
