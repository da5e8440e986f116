using System;
using System.Collections.Generic;

namespace ObviNix.Mappers
{
    /// <summary>
    /// Maps one object onto another by property name, following the registered type equivalences.
    /// </summary>
    public class DefaultMapper : IMapperGeneric
    {
        private readonly bool mapNullValues;

        public DefaultMapper(bool mapNullValues)
        {
            this.mapNullValues = mapNullValues;
            TypeEquivalences = new Dictionary<Type, Type>();
        }

        public Dictionary<Type, Type> TypeEquivalences { get; private set; }

        public Dictionary<Type, Type> GetInnerMapperEquivalences()
        {
            return TypeEquivalences;
        }

        public void AddTypeEquivalence<TFrom, TTo>()
        {
            TypeEquivalences[typeof(TFrom)] = typeof(TTo);
        }

        public TTo Map<TFrom, TTo>(TFrom entityFrom, object entityTo = null)
        {
            if (entityFrom == null)
                return default(TTo);

            var result = entityTo ?? Activator.CreateInstance(typeof(TTo));
            foreach (var source in entityFrom.GetType().GetProperties())
            {
                var destiny = result.GetType().GetProperty(source.Name);
                if (destiny == null || !destiny.CanWrite || !source.CanRead || !destiny.PropertyType.IsAssignableFrom(source.PropertyType))
                    continue;
                var value = source.GetValue(entityFrom, null);
                if (value != null || mapNullValues)
                    destiny.SetValue(result, value, null);
            }
            return (TTo)result;
        }
    }
}
