/*
 * Supplies the caller-side pieces shared by the framework tests. These are a PostgreSQL ORM
 * manager, NHibernate mappings for parameters and their categories, a context, a resource manager
 * and a settings provider backed by the database. They also include a stored-procedure data access
 * class and the logic built on it. Each test constructor calls Fw.Use, which works under a lock:
 * it registers the implementations once, then clears any container whose cached instance is not
 * the caller's type. It reseeds the stored settings when the ORM manager or settings container was
 * cleared, and finally clears the alerts. All test classes join one xUnit collection, so they
 * never run in parallel against these process-wide containers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using FluentNHibernate.Mapping;
using Npgsql;
using ObviNix.Common.Context;
using ObviNix.Common.DependencyInjection;
using ObviNix.Common.Log;
using ObviNix.Common.Resources;
using ObviNix.Core.Common;
using ObviNix.Core.Common.Context;
using ObviNix.Core.ConfigProvider;
using ObviNix.Core.Cross;
using ObviNix.Core.Entities;
using ObviNix.Core.Entities.Interfaces;
using ObviNix.Core.Logger;
using ObviNix.Core.Service.Dalc;
using ObviNix.Core.Service.Dalc.ORM;
using ObviNix.Core.Service.Logic;
using Xunit;

namespace ObviNix.Tests.Framework
{
    // What a caller of the framework writes: its ORM manager, mappings, context, resources, settings
    // provider, repository and logic, registered through DIRegistratorEngine.

    public class FwORMManager : ORMManagerBase
    {
        /// <summary>
        /// The same connection string that Fw.Scalar uses for its raw queries.
        /// </summary>
        protected override string GetConnectionString() { return ConnectionStringManager.GetPostgreSQL(); }
        /// <summary>
        /// Mappings are loaded from this test assembly, which holds both map classes.
        /// </summary>
        protected override Assembly GetAssemblyMappings() { return typeof(FwParamMap).Assembly; }
    }

    public class FwParamCategoryMap : ClassMap<ParamCategory>
    {
        public FwParamCategoryMap()
        {
            Table("fw_param_category");
            // Ids come from a database sequence.
            Id(x => x.EntityID).Column("id").GeneratedBy.Sequence("fw_param_category_id_seq");
            Map(x => x.Active).Column("activo");
            Map(x => x.Name).Column("name");
            Map(x => x.Descripcion).Column("descripcion");
        }
    }

    public class FwParamMap : ClassMap<Param>
    {
        public FwParamMap()
        {
            Table("fw_param");
            Id(x => x.EntityID).Column("id").GeneratedBy.Sequence("fw_param_id_seq");
            Map(x => x.Active).Column("activo");
            Map(x => x.Name).Column("name");
            Map(x => x.Description).Column("description");
            Map(x => x.Value).Column("value");
            Map(x => x.UseMobile).Column("use_mobile");
            // Not.LazyLoad loads the category together with the parameter instead of on first
            // access.
            References(x => x.Category).Column("id_category").Not.LazyLoad();
        }
    }

    public class FwAppContext : ApplicationContextBase
    {
    }

    public class FwResourceManager : CustomResourceManager
    {
        /// <summary>
        /// Looks messages up in businessMessages; ContextTests shows that an unknown key yields
        /// null.
        /// </summary>
        public override string GetString(string key) { return businessMessages.ResourceManager.GetString(key); }
    }

    /// <summary>Settings stored in the database (parameters with a category), loaded once through the ORM accessor.</summary>
    public class FwConfigProvider : ConfigProviderBase
    {
        /// <summary>
        /// Loads every categorized parameter once, when the provider is built, so settings seeded
        /// later are seen only by a provider built afterwards.
        /// </summary>
        public FwConfigProvider() { parameterList = ORMAccesorContainer.Instance.GetByCriteria<Param>(p => p.Category != null); }

        public override ObviNix.Core.Entities.Module GetCurrentModule(IUser user, string controllerActionRoute, int moduleTypeAction, int moduleTypeMenuAction)
        {
            throw new NotSupportedException();
        }
    }

    public class ParamDalc : DalcBase<Param>
    {
        public long CountActiveByValue(string value)
        {
            // Runs fw_param_count with the value as pvalue and casts the scalar result to long.
            return (long)ExecuteScalar("fw_param_count", cmd => cmd.Parameters.AddWithValue("pvalue", value));
        }

        /// <summary>Maps every row onto one Param, so the last row wins.</summary>
        public Param LastByValue(string value)
        {
            // Fills the Param from the id, name and activo columns of each row.
            return ExecuteReader<Param>("fw_param_by_value", cmd => cmd.Parameters.AddWithValue("pvalue", value),
                (dr, p) => { p.EntityID = (long)dr["id"]; p.Name = (string)dr["name"]; p.Active = (bool)dr["activo"]; });
        }

        public int ListadoCommandTimeout()
        {
            // Returns the timeout that a listing command receives, then disposes the command.
            using (var cmd = CreateNpgSQLCommandForListados("fw_param_count")) return cmd.CommandTimeout;
        }
    }

    public class ParamLogic : LogicBaseShared<Param, ParamDalc>
    {
        /// <summary>
        /// LogicTests shows that this validation rejects a name longer than 10 characters.
        /// </summary>
        protected override bool ValidateCommon(Param entity) { return ValidateEntity.Validate(entity); }

        protected override bool ValidateDelete(Param entity)
        {
            // Refusing the delete adds an error alert and returns false, which LogicTests sees as
            // Delete returning 0.
            if (entity.UseMobile) AddErrorValidation("Mobile parameters stay.");
            return !entity.UseMobile;
        }
    }

    [CollectionDefinition(Name)]
    public class FrameworkCollection
    {
        /// <summary>
        /// The framework's containers (ORM, logger, resources, context, settings) are process-wide, so
        /// every test class that sets them runs in this one collection.
        /// </summary>
        public const string Name = "Process-wide containers";
    }

    public static class Fw
    {
        /// <summary>
        /// Guards the one-time registration, because registering the same generic pair twice throws
        /// (see DependencyInjectionTests).
        /// </summary>
        static bool registered;
        static readonly object gate = new object();

        public const string Category = "FWCONF";

        /// <summary>
        /// Seeded as the SCHLOG setting; LogicTests looks for the processor's log files here.
        /// </summary>
        public static string SchedulerLogPath { get { return Path.Combine(Path.GetTempPath(), "obvinix-fw-scheduler"); } }

        /// <summary>
        /// Registers the caller's implementations once, points the framework's containers at them
        /// (another area's tests may have set them) and seeds the stored settings.
        /// </summary>
        public static void Use()
        {
            lock (gate)
            {
                if (!registered)
                {
                    var di = DIRegistratorEngine.Instance;
                    di.RegisterType(typeof(IORMManager), typeof(FwORMManager));
                    di.RegisterType(typeof(IORMAccesor), typeof(ORMAccesor));
                    di.RegisterType(typeof(ILogger), typeof(FileLogger));
                    di.RegisterType(typeof(IResourceManager), typeof(FwResourceManager));
                    di.RegisterType(typeof(IApplicationContextGeneric), typeof(FwAppContext));
                    di.RegisterType(typeof(IConfigProviderBase), typeof(FwConfigProvider));
                    registered = true;
                }
                // Reset returns true when it cleared a container. The settings Reset sits on the
                // left of the ||, so it runs every time, and a reseed follows if either the ORM
                // manager or the settings container was cleared.
                bool reset = Reset(typeof(ORMManagerContainer), typeof(FwORMManager));
                Reset(typeof(ORMAccesorContainer), typeof(ORMAccesor));
                Reset(typeof(LoggerContainer), typeof(FileLogger));
                Reset(typeof(CustomResourceManagerContainer), typeof(FwResourceManager));
                Reset(typeof(ApplicationContextContainerGeneric), typeof(FwAppContext));
                if (Reset(typeof(ConfigProviderCoreContainer), typeof(FwConfigProvider)) || reset)
                {
                    Seed();
                    // After the seed, this Instance access builds the cleared provider, which
                    // loads the freshly seeded parameters.
                    ConfigProviderCoreContainer.Instance.CloseProviderSession();
                }
                // Every test starts with no alerts.
                ApplicationContextCoreContainer.Instance.ClearAlerts();
            }
        }

        static bool Reset(Type container, Type mine)
        {
            // Each container must have a private static field named instance, read through
            // reflection.
            var field = container.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
            var current = field.GetValue(null);
            // If the container already holds the caller's type, nothing changes and the result is
            // false. If it is empty or holds another area's type, the field is nulled so the next
            // Instance call rebuilds it from the registrations, and the result is true.
            if (current != null && current.GetType() == mine)
                return false;
            field.SetValue(null, null);
            return true;
        }

        static void Seed()
        {
            // LogicTests expects IDADMCENT, USRADMSERV and TERWINDSRV to come back as the
            // processor ids 7, 8 and 9.
            var settings = new Dictionary<string, string>
            {
                { "TIMOUTLIST", "45" }, { "IDADMCENT", "7" }, { "USRADMSERV", "8" }, { "TERWINDSRV", "9" },
                { "SCHLOG", SchedulerLogPath }
            };
            var dalc = new ParamDalc();
            using (var uow = new UnitOfWork())
            {
                // The category is looked up by name and reused, because the database keeps it
                // between runs.
                var category = ORMAccesorContainer.Instance.GetOneByCriteria<ParamCategory>(c => c.Name == Category);
                if (category == null)
                {
                    category = new ParamCategory { Name = Category, Descripcion = "Framework tests", Active = true };
                    ORMAccesorContainer.Instance.PerformInsertOrUpdate(category);
                }
                // Inserts only settings whose name is missing, so repeated seeding adds no
                // duplicates and leaves existing values unchanged.
                foreach (var setting in settings.Where(s => dalc.GetByCriteria(p => p.Name == s.Key).Count == 0))
                    dalc.Add(new Param { Name = setting.Key, Value = setting.Value, Category = category, Active = true });
                // The category and parameter inserts persist only once this commit runs.
                uow.Commit();
            }
        }

        /// <summary>A value no earlier run has used, to tell this run's rows apart.</summary>
        public static string NewValue() { return Guid.NewGuid().ToString("N"); }

        /// <summary>
        /// Opens its own connection, outside the ORM. Values are bound as p0, p1 and so on, in
        /// order. The result is the first column of the first row, or null when no row matches.
        /// </summary>
        public static object Scalar(string sql, params object[] values)
        {
            using (var con = new NpgsqlConnection(ConnectionStringManager.GetPostgreSQL()))
            using (var cmd = new NpgsqlCommand(sql, con))
            {
                con.Open();
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }
    }
}
