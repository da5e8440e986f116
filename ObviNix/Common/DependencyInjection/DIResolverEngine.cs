/*
 * Resolves a type from the shared DIContainer, letting a manual-map entry win over an Autofac
 * registration for the same type.
 */
using Autofac;
using System;

namespace ObviNix.Common.DependencyInjection
{
    public class DIResolverEngine
    {
        private static readonly DIResolverEngine instance = new DIResolverEngine();

        public static DIResolverEngine Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Looks in the manual map first, then in the Autofac container, and throws when neither
        /// has T.
        /// </summary>
        public T Resolve<T>()
        {
            // Exists is checked before IsRegistered because Container stays null until the first
            // registration batch.
            if (!DIContainer.Instance.ManualIoCContainer.ContainsKey(typeof(T)) && DIContainer.Instance.Exists && DIContainer.Instance.Container.IsRegistered<T>())
                return DIContainer.Instance.Container.Resolve<T>();
            if (!DIContainer.Instance.ManualIoCContainer.ContainsKey(typeof(T)))
                throw new Exception(string.Format("No existe un contenedor DI para resolver la instanciacion de {0}.", typeof(T).ToString()));

            // Creates a new instance on each call through the mapped type's parameterless
            // constructor, so no Autofac injection happens on this path.
            return (T)Activator.CreateInstance(DIContainer.Instance.ManualIoCContainer[typeof(T)]);
        }
    }
}
