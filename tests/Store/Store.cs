/*
 * Builds the shared fixture for the Store collection. It swaps the private static instance fields
 * of four containers for a store ORM manager, accessor, file logger and context, then creates the
 * schema. On disposal it closes the session and puts the saved instances back. The collection
 * disables parallel runs because every test in it shares these process-wide fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ObviNix.Common.Context;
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
    /// A fresh store in /tmp/SydenoStoreTests (tests/App.config) behind the process-wide containers, which
    /// the store holds while its collection runs (alone) and hands back afterwards; the example shows
    /// the same joining through DIRegistratorEngine.
    /// </summary>
    public class StoreFixture : IDisposable
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "SydenoStoreTests");
        private static readonly Type[] containers = { typeof(ORMManagerContainer), typeof(ORMAccesorContainer), typeof(LoggerContainer), typeof(ApplicationContextContainerGeneric) };
        private readonly object[] previous;

        public StoreFixture()
        {
            // Deleting the folder first gives each run an empty store and empty logs.
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            previous = containers.Select(c => Field(c).GetValue(null)).ToArray();
            var logger = new FileLogger();
            logger.SetConfiguracion(new LogConfig() { LogPath = Path.Combine(Folder, "logs") });
            // The argument order must match the containers array, because Hold assigns the fields
            // by index.
            Hold(new TordeliaORMManager(), new ORMPortableAccesor(), logger, new StoreContext());
            new ParamAdapter().UpdateRepositorySchema();
        }

        public void Dispose()
        {
            // The session is closed while the fixture's manager is still installed, before the
            // previous instances are put back.
            ORMManagerContainer.Instance.CloseSession();
            Hold(previous);
        }

        private static void Hold(params object[] instances)
        {
            for (int n = 0; n < containers.Length; n++) Field(containers[n]).SetValue(null, instances[n]);
        }

        private static FieldInfo Field(Type container)
        {
            // Each container keeps its singleton in a private static field named instance; without
            // one, GetField returns null.
            return container.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
        }
    }

    public class StoreContext : ApplicationContextBase
    {
    }

    [CollectionDefinition("Store", DisableParallelization = true)]
    public class StoreCollection : ICollectionFixture<StoreFixture>
    {
    }
}
