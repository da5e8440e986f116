/*
 * Holds the shared dependency state used by the registrator and resolver: one Autofac container
 * plus a type-to-type map for direct construction.
 */
using Autofac;
using System;
using System.Collections.Generic;

namespace ObviNix.Common.DependencyInjection
{
    class DIContainer
    {
        private static readonly DIContainer instance = new DIContainer();

        IContainer container;
        /// <summary>
        /// Keys are requested types and values are the concrete types DIResolverEngine instantiates
        /// directly; the field is null until first read through ManualIoCContainer.
        /// </summary>
        Dictionary<Type, Type> manualIoCContainer;

        internal IContainer Container
        {
            get { return container; }
            private set { container = value; }
        }

        internal bool Exists
        {
            get { return Container != null; }
        }

        internal Dictionary<Type, Type> ManualIoCContainer
        {
            get
            {
                if (manualIoCContainer == null)
                {
                    manualIoCContainer = new Dictionary<Type, Type>();
                }
                return manualIoCContainer;
            }
        }

        internal static DIContainer Instance
        {
            get { return instance; }
        }

        internal void SaveOrUpdateContainer(ContainerBuilder builder)
        {
            // The first batch builds the container, and later batches are added into that same
            // instance, so earlier registrations stay resolvable.
            if (Exists)
                builder.Update(Container);
            else
                Container = builder.Build();
        }
    }
}
