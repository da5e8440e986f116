/*
 * Turns registration calls into entries in the shared DIContainer. The generic RegisterType fills
 * the manual map. The other methods each build a fresh ContainerBuilder and pass it to
 * SaveOrUpdateContainer, which builds or extends the single Autofac container. Assembly scans pick
 * implementations either by interface or by direct base class, and the single-assembly overloads
 * wrap the assembly in a list.
 */
using Autofac;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ObviNix.Common.DependencyInjection
{
    public class DIRegistratorEngine
    {
        private static readonly DIRegistratorEngine instance = new DIRegistratorEngine();

        public static DIRegistratorEngine Instance
        {
            get { return instance; }
        }

        public void RegisterType<TFrom, TTo>() where TTo : TFrom where TFrom : class
        {
            // Dictionary.Add throws ArgumentException if TFrom is already mapped, and TTo needs a
            // parameterless constructor because the resolver creates it with
            // Activator.CreateInstance.
            DIContainer.Instance.ManualIoCContainer.Add(typeof(TFrom), typeof(TTo));
        }

        /// <summary>
        /// Registers in the Autofac container, not the manual map; DIResolverEngine.Resolve falls
        /// back to that container.
        /// </summary>
        public void RegisterType(Type typeFrom, Type typeTo)
        {
            ContainerBuilder builder = new ContainerBuilder();
            builder.RegisterType(typeTo).As(typeFrom);
            DIContainer.Instance.SaveOrUpdateContainer(builder);
        }

        public void RegisterAssembliesTypes<TImplement>(List<Assembly> assemblyList)
        {
            ContainerBuilder builder = new ContainerBuilder();
            var registration = builder.RegisterAssemblyTypes(assemblyList.ToArray());

            if (typeof(TImplement).IsInterface)
            {
                // Picks types that have any interface assignable to TImplement, then registers
                // each one under all the interfaces it implements, not only TImplement.
                registration.Where(t => t.GetInterfaces().Any(i => typeof(TImplement).IsAssignableFrom(i))).AsImplementedInterfaces().InstancePerDependency();
            }
            else
            {
                // Matches direct subclasses only: with C : B : A and TImplement A, B is registered
                // as A but C is not.
                registration.Where(t => t.BaseType == typeof(TImplement)).As<TImplement>();
            }
            DIContainer.Instance.SaveOrUpdateContainer(builder);
        }

        public void RegisterAssembliesTypes(List<Assembly> assemblyList, Type type)
        {
            ContainerBuilder builder = new ContainerBuilder();
            var registration = builder.RegisterAssemblyTypes(assemblyList.ToArray());
            if (type.IsInterface)
            {
                // Uses the same selection as the generic overload, with the runtime type in place
                // of TImplement.
                registration.Where(t => t.GetInterfaces().Any(i => type.IsAssignableFrom(i))).AsImplementedInterfaces().InstancePerDependency();
            }
            else
            {
                registration.Where(t => t.BaseType == type).As(type);
            }
            DIContainer.Instance.SaveOrUpdateContainer(builder);
        }

        public void RegisterAssembliesTypes<TImplement>(Assembly assembly)
        {
            RegisterAssembliesTypes<TImplement>(new List<Assembly>() { assembly });
        }

        public void RegisterAssembliesTypes(Assembly assembly, Type type)
        {
            RegisterAssembliesTypes(new List<Assembly>() { assembly }, type);
        }


    }
}
