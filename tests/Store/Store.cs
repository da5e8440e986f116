using System;
using System.IO;
using ObviNix.Common.Context;
using ObviNix.Common.DependencyInjection;
using ObviNix.Common.Log;
using ObviNix.Core.Common;
using ObviNix.Core.Common.Context;
using ObviNix.Core.Logger;
using ObviNix.Core.Service.Dalc.ORM;
using SYDENO.Presentation.Adapter.Tordelia;
using SYDENO.Service.Dalc.ORM.Common.Tordelia;
using Xunit;

namespace ObviNix.Tests.Store
{
    /// <summary>
    /// Registers the store as the example does, on a fresh store in /tmp/SydenoStoreTests (tests/App.config).
    /// </summary>
    public static class Store
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "SydenoStoreTests");
        private static readonly object gate = new object();
        private static bool ready;

        public static void Open()
        {
            lock (gate)
            {
                if (ready) return;
                if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
                Register<IORMManager, TordeliaORMManager>();
                Register<IORMAccesor, ORMPortableAccesor>();
                Register<ILogger, FileLogger>();
                Register<IApplicationContextGeneric, StoreContext>();
                LoggerContainer.Instance.SetConfiguracion(new LogConfig() { LogPath = Path.Combine(Folder, "logs") });
                new ParamAdapter().UpdateRepositorySchema();
                ready = true;
            }
        }

        private static void Register<TFrom, TTo>() where TTo : TFrom where TFrom : class
        {
            try { DIRegistratorEngine.Instance.RegisterType<TFrom, TTo>(); }
            catch (ArgumentException) { } // already registered by another test class of this run
        }
    }

    public class StoreContext : ApplicationContextBase
    {
    }

    [CollectionDefinition("Store", DisableParallelization = true)]
    public class StoreCollection
    {
    }
}
