/*
 * Copies values between object graphs by property name, using reflection. Map starts a per-call
 * table of sources already mapped, so a shared or cyclic reference yields one destination object.
 * MapProperties walks the destination's settable properties and passes each source value to
 * MapValue, which recurses into nested objects and collections. Registered equivalences, looked up
 * through TryGetEquivalence along a source type's base chain, decide which concrete type
 * GetTargetType creates. LINQ criteria are rebuilt over the destination's parameter types by
 * RewriteCriteria and its visitor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace ObviNix.Mappers
{
    /// <summary>
    /// Mapper por nombre de propiedad: cada propiedad escribible del destino toma el valor de la
    /// propiedad de igual nombre del origen. Referencias y listas se crean con el tipo equivalente
    /// registrado (o con el tipo declarado en el destino), y un criterio Expression&lt;Func&lt;A,bool&gt;&gt;
    /// se reescribe sobre el tipo del destino.
    /// </summary>
    public class DefaultMapper : IMapperGeneric
    {
        /// <summary>
        /// Con false un valor null del origen no pisa el valor del destino.
        /// </summary>
        private readonly bool mapNullValues;

        /// <summary>
        /// TypeEquivalences starts empty, so until types are registered only concrete destination
        /// types can be built; registering a source type again replaces its target.
        /// </summary>
        public DefaultMapper(bool mapNullValues)
        {
            this.mapNullValues = mapNullValues;
            TypeEquivalences = new Dictionary<Type, Type>();
        }

        /// <summary>
        /// Lista de equivalencias de tipo: "SourceType": "DestinyType"
        /// </summary>
        public Dictionary<Type, Type> TypeEquivalences { get; }

        public Dictionary<Type, Type> GetInnerMapperEquivalences()
        {
            return TypeEquivalences;
        }

        public void AddTypeEquivalence<TFrom, TTO>()
        {
            TypeEquivalences[typeof(TFrom)] = typeof(TTO);
        }

        /// <summary>
        /// Mapea entityFrom a un TTo nuevo, o sobre entityTo cuando se indica.
        /// </summary>
        public TTo Map<TFrom, TTo>(TFrom entityFrom, object entityTo = null)
        {
            // Keyed by the source objects' own Equals, which is reference identity unless
            // overridden.
            var mapped = new Dictionary<object, object>();
            if (entityFrom == null)
            {
                // A null source maps nothing: the given target comes back untouched, or
                // default(TTo) when there is none.
                return entityTo == null ? default(TTo) : (TTo)entityTo;
            }
            if (entityTo == null)
            {
                var targetType = GetTargetType(entityFrom.GetType(), typeof(TTo));
                // Simple values, collections, and interface or abstract targets with no fitting
                // equivalence go through MapValue instead of a new instance.
                if (targetType == null || IsSimple(entityFrom.GetType()) || entityFrom is IEnumerable)
                {
                    return (TTo)MapValue(entityFrom, typeof(TTo), mapped);
                }
                entityTo = Activator.CreateInstance(targetType);
            }
            MapProperties(entityFrom, entityTo, mapped);
            return (TTo)entityTo;
        }

        private void MapProperties(object source, object destiny, Dictionary<object, object> mapped)
        {
            // Registered before copying, so a property that points back to source reuses destiny
            // instead of recursing forever.
            mapped[source] = destiny;
            var sourceProperties = source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToList();

            foreach (var destinyProperty in destiny.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Only destination properties with a public setter and no index parameters are
                // written.
                if (destinyProperty.GetSetMethod() == null || destinyProperty.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                var sourceProperty = sourceProperties.FirstOrDefault(p => p.Name == destinyProperty.Name);
                var value = sourceProperty == null ? null : sourceProperty.GetValue(source);
                // Names match exactly, case included, and a destination property with no source
                // counterpart keeps its value; with mapNullValues false a null source value is
                // skipped too.
                if (sourceProperty != null && (value != null || mapNullValues))
                {
                    destinyProperty.SetValue(destiny, MapValue(value, destinyProperty.PropertyType, mapped));
                }
            }
        }

        private object MapValue(object value, Type destinyType, Dictionary<object, object> mapped)
        {
            if (value == null)
            {
                // E.g. int gets 0, while for int? Activator.CreateInstance gives null.
                return destinyType.IsValueType ? Activator.CreateInstance(destinyType) : null;
            }

            var sourceType = value.GetType();
            if (IsSimple(sourceType))
            {
                if (destinyType.IsAssignableFrom(sourceType))
                {
                    return value;
                }
                var underlying = Nullable.GetUnderlyingType(destinyType) ?? destinyType;
                // E.g. a long 5 into an int property goes through Convert.ChangeType, and an int 2
                // into an enum through Enum.ToObject; values that cannot convert throw.
                return underlying.IsEnum ? Enum.ToObject(underlying, value) : Convert.ChangeType(value, underlying);
            }

            object done;
            // Simple values are never cached; any reference already seen returns its first
            // mapping.
            if (mapped.TryGetValue(value, out done))
            {
                return done;
            }

            var lambda = value as LambdaExpression;
            // A criterion whose type the destination already accepts falls through and is passed
            // on unchanged.
            if (lambda != null && typeof(LambdaExpression).IsAssignableFrom(destinyType) && !destinyType.IsInstanceOfType(value))
            {
                return RewriteCriteria(lambda, destinyType);
            }

            Type equivalent;
            // The same instance is reused, not copied, when the destination accepts the source
            // type and no fitting equivalence exists; e.g. a List<A> into a List<A> property keeps
            // the original list with its items unmapped.
            if (!(TryGetEquivalence(sourceType, out equivalent) && destinyType.IsAssignableFrom(equivalent))
                && destinyType.IsAssignableFrom(sourceType))
            {
                return value;
            }

            var elementType = GetElementType(destinyType);
            if (value is IEnumerable && elementType != null)
            {
                // Interface or abstract destinations such as IList<B> get a List<B>; a concrete
                // destination must have a parameterless constructor and implement IList. Each item
                // is mapped on its own.
                var list = (IList)Activator.CreateInstance(destinyType.IsInterface || destinyType.IsAbstract
                    ? typeof(List<>).MakeGenericType(elementType) : destinyType);
                foreach (var item in (IEnumerable)value)
                {
                    list.Add(MapValue(item, elementType, mapped));
                }
                return list;
            }

            var targetType = GetTargetType(sourceType, destinyType);
            if (targetType == null)
            {
                // An interface or abstract destination with no fitting equivalence gets null.
                return null;
            }
            var target = Activator.CreateInstance(targetType);
            MapProperties(value, target, mapped);
            return target;
        }

        /// <summary>
        /// Tipo a instanciar: el equivalente registrado si es asignable al destino, si no el propio
        /// tipo del destino cuando es concreto.
        /// </summary>
        private Type GetTargetType(Type sourceType, Type destinyType)
        {
            Type equivalent;
            // E.g. with A registered as B and an IFoo destination, B is built only if it
            // implements IFoo; otherwise a concrete destination type itself is used.
            if (TryGetEquivalence(sourceType, out equivalent) && destinyType.IsAssignableFrom(equivalent))
            {
                return equivalent;
            }
            return destinyType.IsInterface || destinyType.IsAbstract ? null : destinyType;
        }

        /// <summary>
        /// Busca la equivalencia del tipo o de sus tipos base (un proxy del ORM hereda de la entidad).
        /// </summary>
        private bool TryGetEquivalence(Type sourceType, out Type equivalent)
        {
            // The nearest registered type up the base chain wins; interfaces are not searched.
            for (var type = sourceType; type != null; type = type.BaseType)
            {
                if (TypeEquivalences.TryGetValue(type, out equivalent))
                {
                    return true;
                }
            }
            equivalent = null;
            return false;
        }

        private static bool IsSimple(Type type)
        {
            return type.IsValueType || type == typeof(string);
        }

        private static Type GetElementType(Type collectionType)
        {
            if (collectionType == typeof(string))
            {
                return null;
            }
            // Uses the type itself if it is IEnumerable<T>, else its first IEnumerable<>
            // interface; e.g. Dictionary<K,V> gives KeyValuePair<K,V>.
            var enumerable = collectionType.IsGenericType && collectionType.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? collectionType
                : collectionType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable == null ? null : enumerable.GetGenericArguments()[0];
        }

        /// <summary>
        /// Reescribe un criterio sobre los tipos de parametro del delegado destino: cada acceso a
        /// una propiedad se vuelve a resolver por nombre sobre el nuevo tipo.
        /// </summary>
        private static LambdaExpression RewriteCriteria(LambdaExpression criteria, Type destinyType)
        {
            // For Expression<Func<B,bool>> this is Func<B,bool>; a non-generic destination keeps
            // the criterion's own delegate type.
            var delegateType = destinyType.IsGenericType ? destinyType.GetGenericArguments()[0] : criteria.Type;
            var parameterTypes = delegateType.GetMethod("Invoke").GetParameters().Select(p => p.ParameterType).ToArray();
            var parameters = new Dictionary<ParameterExpression, ParameterExpression>();
            for (int n = 0; n < criteria.Parameters.Count; n++)
            {
                // Parameters pair up by position and keep their names, so the destination delegate
                // needs at least as many parameters.
                parameters.Add(criteria.Parameters[n], Expression.Parameter(parameterTypes[n], criteria.Parameters[n].Name));
            }
            var body = new CriteriaRewriter(parameters).Visit(criteria.Body);
            return Expression.Lambda(delegateType, body, parameters.Values);
        }

        private class CriteriaRewriter : ExpressionVisitor
        {
            private readonly Dictionary<ParameterExpression, ParameterExpression> parameters;

            public CriteriaRewriter(Dictionary<ParameterExpression, ParameterExpression> parameters)
            {
                this.parameters = parameters;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                ParameterExpression parameter;
                return parameters.TryGetValue(node, out parameter) ? parameter : node;
            }

            protected override Expression VisitMember(MemberExpression node)
            {
                var inner = Visit(node.Expression);
                // Only member accesses are rebound, by name through PropertyOrField, which throws
                // if the new type lacks the member. E.g. in x.Account.AccountName, Account is
                // rebound on the new parameter type, and AccountName too if Account's type
                // changed. A static member has no inner expression and is kept.
                if (inner != null && inner.Type != node.Expression.Type)
                {
                    return Expression.PropertyOrField(inner, node.Member.Name);
                }
                return node.Update(inner);
            }
        }
    }
}
