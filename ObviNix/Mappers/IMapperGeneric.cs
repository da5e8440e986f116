using System;
using System.Collections.Generic;

namespace ObviNix.Mappers
{
    /// <summary>
    /// A mapper that converts between types registered as equivalent ("SourceType": "DestinyType").
    /// </summary>
    public interface IMapperGeneric
    {
        Dictionary<Type, Type> TypeEquivalences { get; }

        Dictionary<Type, Type> GetInnerMapperEquivalences();

        TTo Map<TFrom, TTo>(TFrom entityFrom, object entityTo = null);

        void AddTypeEquivalence<TFrom, TTo>();
    }
}
