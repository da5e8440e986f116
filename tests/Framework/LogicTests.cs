/*
 * Runs the logic and adapter bases through small subclasses built on Param. It covers the advanced
 * adapter with ParamLogic's validation, the view-model adapter, a safe block that commits item by
 * item, and a processor that reads the seeded settings. It also covers lookups through a factory,
 * data providers and an evaluator. Each test tags its rows with a fresh Fw.NewValue and counts
 * them with raw SQL through Fw.Scalar, so rows from earlier runs in the database do not affect the
 * counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObviNix.Common.Log;
using ObviNix.Core.Common.Context;
using ObviNix.Core.Entities;
using ObviNix.Core.Entities.Base;
using ObviNix.Core.Presentation.Adapter.Base;
using ObviNix.Core.Service.Dalc.ORM;
using ObviNix.Core.Service.Logic;
using ObviNix.Core.Service.Logic.EntitiesDataProvider;
using ObviNix.Core.ViewModels.Base;
using ObviNix.Core.ViewModels.Interfaces;
using Xunit;

namespace ObviNix.Tests.Framework
{
    public class ParamVM : ViewModelBase, IBasicViewModels
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class ParamAdapter : AdapterBaseAdvance<Param, ParamLogic> { }

    public class ParamEntityLogic : LogicBase<Param, ParamDalc> { }

    public class ParamVMAdapter : AdapterBase<Param, ParamEntityLogic, ParamVM> { }

    public class FwProcessor : ProcessorLogicBase<Param, ParamDalc>
    {
        /// <summary>
        /// Exposes the processor's ids, which come from the settings that Fw.Use seeds.
        /// </summary>
        public long[] Ids { get { return new[] { ID_ADM_CENTRAL, ID_USER_WSERVICES, ID_TERMINAL_WSERVICES }; } }
        protected override void Process() { }
    }

    public abstract class FwShape { }
    public class FwCircle : FwShape { }
    public class FwShapeFactory : EntityFactoryBase<FwShape, FwShapeFactory>
    {
        /// <summary>
        /// Only key 1 is registered, so any other key yields null.
        /// </summary>
        protected override void PopulateEntityTypeList() { AddType<FwCircle>(1); }
    }

    public class ParamDataProvider : BasicEntityDataProvider<Param>
    {
        public ParamDataProvider(Param entity) : base(entity) { }
    }

    public class FwDataProviders : BasicEntitiesDataProvider
    {
        /// <summary>
        /// Only Param has a provider, so requesting one for Module throws.
        /// </summary>
        public override void Init() { AddType<Param, ParamDataProvider>(); }
    }

    public class MobileEvaluator : BasicEvaluator<Param, MobileEvaluator>
    {
        public bool IsMobile { get { return Entity.UseMobile; } }
    }

    /// <summary>F6: the logic and adapter bases a caller derives from.</summary>
    [Collection(FrameworkCollection.Name)]
    public class LogicTests
    {
        public LogicTests() { Fw.Use(); }

        static long Count(string value)
        {
            // Counts only active rows, so a deleted row stops counting while it still exists.
            return (long)Fw.Scalar("SELECT count(*) FROM fw_param WHERE value = @p0 AND activo", value);
        }

        [Fact]
        public void Adapter_runs_validated_logic_in_committed_units_of_work()
        {
            var adapter = new ParamAdapter();
            string value = Fw.NewValue();

            // Add returns the new id, or 0 when validation fails.
            long id = adapter.Add(new Param { Name = "OK", Value = value, Active = true });
            long mobile = adapter.Add(new Param { Name = "MOBILE", Value = value, Active = true, UseMobile = true });
            // The name is over 10 characters, so nothing is inserted and one alert is raised,
            // labelled Nombre.
            Assert.Equal(0, adapter.Add(new Param { Name = "TOO-LONG-NAME", Value = value }));
            Assert.Equal("Campo [Nombre] debe contener max. [10] digitos.", Assert.Single(adapter.MyAlerts).Message);
            // Two rows are saved; the rejected one is not.
            Assert.Equal(2, Count(value));

            // ValidateDelete refuses the mobile parameter, so Delete returns 0, while the plain
            // parameter is deleted and returns 1.
            Assert.Equal(0, adapter.Delete(mobile));
            Assert.Equal(1, adapter.Delete(id));
            Assert.Equal("Mobile parameters stay.", adapter.MyAlerts.Last().Message);
            // The deleted row no longer appears in criteria results, yet GetByID still returns it
            // with Active false.
            Assert.Equal(new[] { "MOBILE" }, adapter.GetByCriteria(p => p.Value == value).Select(p => p.Name));
            Assert.False(adapter.GetByID(id).Active);
        }

        [Fact]
        public void View_model_adapter_maps_through_the_logic_and_packs_the_alerts()
        {
            var adapter = new ParamVMAdapter();
            string value = Fw.NewValue();
            // An alert raised before the call is carried into the response's Alerts.
            ApplicationContextCoreContainer.Instance.AddWarningValidation("kept");

            // The view model sets neither id nor Active, yet the added entity comes back active
            // with a database id.
            var added = adapter.Add(new ParamVM { Name = "VM", Value = value });
            Assert.True(added.ResponseVM.EntityID > 0);
            Assert.True(added.ResponseVM.Active);
            Assert.Equal("kept", Assert.Single(added.Alerts).Message);

            var read = adapter.GetByID(new ParamVM { EntityID = added.ResponseVM.EntityID });
            Assert.Equal(value, read.ResponseVM.Value);
            Assert.Contains(adapter.GetAll().ResponseVM, vm => vm.Value == value);

            adapter.Delete(new ParamVM { EntityID = added.ResponseVM.EntityID });
            Assert.Equal(0, Count(value));
        }

        public class Item
        {
            public string Name { get; set; }
        }

        [Fact]
        public void Safe_block_commits_each_item_on_its_own()
        {
            var dalc = new ParamDalc();
            string value = Fw.NewValue();
            var seen = new List<string>();
            ExecuteSafeBlockDataResult<Item> result = null;

            // Each item runs in its own unit, and the exception thrown on BAD is collected instead
            // of stopping the loop.
            new ParamVMAdapter().ExecuteSafeBlockWithIteration(
                () => new[] { "S1", "BAD", "S3" }.Select(n => new Item { Name = n }).ToList(),
                item =>
                {
                    dalc.Add(new Param { Name = item.Name, Value = value, Active = true });
                    if (item.Name == "BAD") throw new InvalidOperationException("bad item");
                },
                new OptionalParameters<Item> { AfterIterationFunc = items => seen.AddRange(items.Select(i => i.Name)) },
                r => result = r);

            // AfterIterationFunc receives all three items, including the failed one.
            Assert.Equal(new[] { "S1", "BAD", "S3" }, seen);
            Assert.Equal(2, result.SuccessCount);
            Assert.Equal("BAD", Assert.Single(result.Errors).IterationItemError.Name);
            Assert.Equal("bad item", result.Errors[0].errorMessage);
            // Only the S1 and S3 inserts are committed; BAD's insert is discarded along with its
            // failure.
            Assert.Equal(2, Count(value));
        }

        [Fact]
        public void Processor_reads_its_settings_and_points_the_shared_logger()
        {
            // Building the processor points the shared logger at SchedulerLogPath, where the entry
            // is later found.
            var processor = new FwProcessor();
            string entry = "processed " + Fw.NewValue();
            LoggerContainer.Instance.AddLog(entry).Wait();

            // These are the seeded IDADMCENT, USRADMSERV and TERWINDSRV values.
            Assert.Equal(new long[] { 7, 8, 9 }, processor.Ids);
            Assert.Contains(Directory.GetFiles(Fw.SchedulerLogPath), f => File.ReadAllText(f).Contains(entry));
        }

        [Fact]
        public void Factories_providers_and_evaluators_build_by_type()
        {
            Assert.IsType<FwCircle>(FwShapeFactory.GetInstance(1));
            Assert.Null(FwShapeFactory.GetInstance(2));

            var param = new Param { UseMobile = true };
            var providers = new FwDataProviders();
            // The provider wraps the same entity instance it was given.
            Assert.Same(param, providers.GetDataProvider<Param, ParamDataProvider>(param).Entity);
            Assert.Throws<Exception>(() => providers.GetDataProvider<Module, BasicEntityDataProvider<Module>>(new Module()));

            // Build sets the evaluator's Entity, which IsMobile reads.
            Assert.True(MobileEvaluator.Build(param).IsMobile);
        }
    }
}
