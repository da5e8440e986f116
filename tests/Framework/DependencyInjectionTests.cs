/*
 * Checks that registrations made through DIRegistratorEngine resolve through DIResolverEngine,
 * both for the containers Fw.Use sets up and for explicit and assembly-scan registrations. The
 * small interfaces and classes at the top exist only as registration targets. The second test
 * depends on the order of its steps: resolving an unregistered type throws, a later generic
 * registration replaces an earlier one, and repeating that generic registration throws.
 */
using System;
using ObviNix.Common.Context;
using ObviNix.Common.DependencyInjection;
using ObviNix.Common.Log;
using ObviNix.Common.Resources;
using ObviNix.Core.Common;
using ObviNix.Core.Common.Context;
using ObviNix.Core.ConfigProvider;
using ObviNix.Core.Logger;
using ObviNix.Core.Service.Dalc.ORM;
using Xunit;

namespace ObviNix.Tests.Framework
{
    public interface IFwGreeter { string Greet(); }
    public class FwManualGreeter : IFwGreeter { public string Greet() { return "manual"; } }
    public class FwContainerGreeter : IFwGreeter { public string Greet() { return "container"; } }
    public interface IFwClock { }
    public class FwClock : IFwClock { }
    public interface IFwPart { }
    public interface IFwSpare { }
    public interface IFwPlugin : IFwPart { }
    public class FwPlugin : IFwPlugin { }
    public class FwPart : IFwPart, IFwSpare { }
    public abstract class FwStage { }
    public class FwFirstStage : FwStage { }
    public class FwLaterStage : FwFirstStage { }

    /// <summary>F4: what is registered through DIRegistratorEngine resolves through DIResolverEngine.</summary>
    [Collection(FrameworkCollection.Name)]
    public class DependencyInjectionTests
    {
        public DependencyInjectionTests() { Fw.Use(); }

        [Fact]
        public void Containers_resolve_the_callers_registrations()
        {
            // Fw.Use registered these types and cleared each container's cached instance, so every
            // container builds the caller's type.
            Assert.IsType<FwORMManager>(ORMManagerContainer.Instance);
            Assert.IsType<ORMAccesor>(ORMAccesorContainer.Instance);
            Assert.IsType<FileLogger>(LoggerContainer.Instance);
            Assert.IsType<FwResourceManager>(CustomResourceManagerContainer.Instance);
            Assert.IsType<FwAppContext>(ApplicationContextContainerGeneric.Instance);
            // The generic and core context containers both resolve to FwAppContext.
            Assert.IsType<FwAppContext>(ApplicationContextCoreContainer.Instance);
            Assert.IsType<FwConfigProvider>(ConfigProviderCoreContainer.Instance);
        }

        [Fact]
        public void Both_kinds_of_registration_resolve()
        {
            var di = DIRegistratorEngine.Instance;
            var resolver = DIResolverEngine.Instance;
            // IFwGreeter is not registered yet, so resolving it throws a plain Exception.
            Assert.Throws<Exception>(() => resolver.Resolve<IFwGreeter>());

            di.RegisterType(typeof(IFwClock), typeof(FwClock));
            // The scan for IFwPlugin registers FwPlugin, but FwPart is never registered for
            // IFwSpare, so resolving IFwSpare throws later.
            di.RegisterAssembliesTypes<IFwPlugin>(typeof(FwPlugin).Assembly);
            // The base-class scan resolves FwStage to FwFirstStage, not to the deeper
            // FwLaterStage.
            di.RegisterAssembliesTypes(typeof(FwStage).Assembly, typeof(FwStage));
            di.RegisterAssembliesTypes(typeof(FwPlugin).Assembly, typeof(IFwPlugin));
            di.RegisterType(typeof(IFwGreeter), typeof(FwContainerGreeter));
            Assert.Equal("container", resolver.Resolve<IFwGreeter>().Greet());
            // This registration replaces the container greeter (Greet later returns "manual"), and
            // registering the same pair a second time throws ArgumentException.
            di.RegisterType<IFwGreeter, FwManualGreeter>();

            Assert.IsType<FwClock>(resolver.Resolve<IFwClock>());
            // Each Resolve call builds a new instance.
            Assert.NotSame(resolver.Resolve<IFwClock>(), resolver.Resolve<IFwClock>());
            Assert.IsType<FwPlugin>(resolver.Resolve<IFwPlugin>());
            Assert.Throws<Exception>(() => resolver.Resolve<IFwSpare>());
            Assert.IsType<FwFirstStage>(resolver.Resolve<FwStage>());
            Assert.Equal("manual", resolver.Resolve<IFwGreeter>().Greet());
            Assert.Throws<ArgumentException>(() => di.RegisterType<IFwGreeter, FwContainerGreeter>());
        }
    }
}
