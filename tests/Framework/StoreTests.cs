/*
 * Tests the PostgreSQL data layer through ParamDalc, UnitOfWork and the ORM containers. It covers
 * adds, logical removal and criteria queries, and rollback when a unit of work is disposed without
 * Commit. It also covers a stateless read inside an open unit of work, collection fetching without
 * duplicate parents, stored-procedure helpers, and IndependentNpgCommand. Each test filters rows
 * on a value from Fw.NewValue() and checks the outcome with raw SQL through Fw.Scalar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using Npgsql;
using ObviNix.Core.Entities;
using ObviNix.Core.Common;
using ObviNix.Core.ConfigProvider;
using ObviNix.Core.Service.Dalc;
using ObviNix.Core.Service.Dalc.ORM;
using ObviNix.Exceptions;
using Xunit;

namespace ObviNix.Tests.Framework
{
    /// <summary>A category with its parameters, for fetching a collection.</summary>
    public class FwCategory
    {
        public virtual long Id { get; set; }
        public virtual IList<Param> Params { get; set; }
    }

    public class FwCategoryMap : FluentNHibernate.Mapping.ClassMap<FwCategory>
    {
        public FwCategoryMap()
        {
            Table("fw_param_category");
            Id(x => x.Id).Column("id");
            // Inverse() leaves id_category to be maintained from the Param side; here the
            // collection is only read, by the fetch test.
            HasMany(x => x.Params).KeyColumn("id_category").Inverse();
        }
    }

    /// <summary>F1: the entity store on PostgreSQL.</summary>
    [Collection(FrameworkCollection.Name)]
    public class StoreTests
    {
        public StoreTests() { Fw.Use(); }

        /// <summary>
        /// Adds three active params named A, B and C that share the given value, commits them
        /// together in one unit of work, and returns their ids in that order.
        /// </summary>
        static List<long> AddThree(ParamDalc dalc, string value)
        {
            using (var uow = new UnitOfWork())
            {
                var ids = new[] { "A", "B", "C" }.Select(n => dalc.Add(new Param { Name = n, Value = value, Active = true })).ToList();
                uow.Commit();
                return ids;
            }
        }

        [Fact]
        public void Repository_adds_reads_and_removes_logically()
        {
            var dalc = new ParamDalc();
            string value = Fw.NewValue();
            var ids = AddThree(dalc, value);
            Assert.All(ids, id => Assert.True(id > 0));

            using (var uow = new UnitOfWork())
            {
                // Remove is logical: it reports one affected row and turns the active flag off
                // instead of deleting the row, as the raw query at the end confirms.
                Assert.Equal(1, dalc.Remove(ids[1]));
                uow.Commit();
            }

            using (var uow = new UnitOfWork())
            {
                // These criteria queries skip inactive rows, so only A and C remain; the OR in the
                // advanced query still matches just those two.
                Assert.Equal(new[] { "A", "C" }, dalc.GetByCriteria(p => p.Value == value).Select(p => p.Name).OrderBy(n => n));
                Assert.Equal(2, dalc.GetByCriteriaAdvance(p => p.Value == value || p.Name == value).Count);
                Assert.Equal(2, dalc.GetAll().Count(p => p.Value == value));
                Assert.Single(dalc.GetByCriteria(p => p.Value == value, 1, 1));
                // GetByID still finds the removed row, now inactive.
                var removed = dalc.GetByID(ids[1]);
                Assert.False(removed.Active);
                // With an empty include list this query also returns the inactive row, so all
                // three come back.
                Assert.Equal(3, dalc.GetByCriteriaIncluding(new List<Expression<Func<Param, object>>>(), p => p.Value == value).Count);
                uow.Commit();
            }
            Assert.Equal(false, Fw.Scalar("SELECT activo FROM fw_param WHERE id = @p0", ids[1]));
        }

        [Fact]
        public void UnitOfWork_not_committed_rolls_back()
        {
            var dalc = new ParamDalc();
            string value = Fw.NewValue();
            // This unit of work is disposed without Commit: the add is visible inside it but
            // rolled back when it ends.
            using (new UnitOfWork())
            {
                dalc.Add(new Param { Name = "R", Value = value, Active = true });
                Assert.Single(dalc.GetByCriteria(p => p.Value == value));
            }

            Assert.Equal(0L, Fw.Scalar("SELECT count(*) FROM fw_param WHERE value = @p0", value));
            // Once the unit of work is gone, asking the ORM manager for a connection fails.
            Assert.ThrowsAny<Exception>(() => ORMManagerContainer.Instance.GetConnection<IDbConnection>());
            using (var uow = new UnitOfWork())
            {
                Assert.Empty(dalc.GetByCriteria(p => p.Value == value));
                uow.Commit();
            }
        }

        [Fact]
        public void Stateless_read_leaves_the_unit_of_work_session_open()
        {
            var dalc = new ParamDalc();
            string value = Fw.NewValue();
            // The stateless read sees the row just added and not yet committed; the unit of work's
            // session stays usable for the second add and the commit.
            using (var uow = new UnitOfWork(new UnitOfWorkParam(false)))
            {
                long id = dalc.Add(new Param { Name = "S", Value = value, Active = true });
                Assert.Equal(value, ORMStatelessAccesor.GetByID<Param>(id).Value);
                dalc.Add(new Param { Name = "T", Value = value, Active = true });
                uow.Commit();
            }
            Assert.Equal(2L, Fw.Scalar("SELECT count(*) FROM fw_param WHERE value = @p0", value));
        }

        [Fact]
        public void Fetching_a_collection_returns_each_parent_once()
        {
            var dalc = new ParamDalc();
            var category = new ParamCategory { Name = Fw.NewValue().Substring(0, 10), Active = true };
            using (var uow = new UnitOfWork())
            {
                // The category is saved through the ORM accessor before the params that reference
                // it, inside the same unit of work.
                ORMAccesorContainer.Instance.PerformInsertOrUpdate(category);
                dalc.Add(new Param { Name = "X", Category = category, Active = true });
                dalc.Add(new Param { Name = "Y", Category = category, Active = true });
                uow.Commit();
            }

            using (var uow = new UnitOfWork())
            {
                var found = ORMAccesorContainer.Instance.GetByCriteriaIncluding<FwCategory>(
                    new List<Expression<Func<FwCategory, object>>> { c => c.Params }, c => c.Id == category.EntityID);
                // Fetching Params joins one row per param, yet the result holds the category once,
                // with both params in its collection.
                Assert.Equal(2, Assert.Single(found).Params.Count);
                uow.Commit();
            }
        }

        [Fact]
        public void Stored_procedure_helpers_share_the_unit_of_work()
        {
            var dalc = new ParamDalc();
            string value = Fw.NewValue();
            using (var uow = new UnitOfWork())
            {
                var ids = new[] { "P", "Q" }.Select(n => dalc.Add(new Param { Name = n, Value = value, Active = true })).ToList();
                // The helpers run inside the unit of work, so they see the two uncommitted rows;
                // LastByValue returns the later one, Q.
                Assert.Equal(2L, dalc.CountActiveByValue(value));
                var last = dalc.LastByValue(value);
                Assert.Equal(ids[1], last.EntityID);
                Assert.Equal("Q", last.Name);
                // The listing command timeout equals the stored TIMEOUT_LISTADO value, 45.
                Assert.Equal(GlobalProvider.TIMEOUT_LISTADO, dalc.ListadoCommandTimeout());
                Assert.Equal(45, GlobalProvider.TIMEOUT_LISTADO);
                uow.Commit();
            }
            Assert.Equal(2L, Fw.Scalar("SELECT count(*) FROM fw_param WHERE value = @p0", value));
        }

        [Fact]
        public void Independent_command_commits_on_dispose_and_reports_timeouts()
        {
            string value = Fw.NewValue();
            // With the trailing true, the insert stays invisible to Fw.Scalar until Dispose
            // commits it.
            using (var cmd = new IndependentNpgCommand(CommandType.Text,
                "INSERT INTO fw_param (activo, name, value, use_mobile) VALUES (true, @n, @v, false)", true))
            {
                cmd.Command.Parameters.AddWithValue("n", "I");
                cmd.Command.Parameters.AddWithValue("v", value);
                Assert.Equal(1, cmd.Command.ExecuteNonQuery());
                Assert.Equal(0L, Fw.Scalar("SELECT count(*) FROM fw_param WHERE value = @p0", value));
            }
            Assert.Equal(1L, Fw.Scalar("SELECT count(*) FROM fw_param WHERE value = @p0", value));

            Exception timeout;
            using (var cmd = new IndependentNpgCommand(CommandType.Text, "SELECT pg_sleep(@s)"))
            {
                cmd.Command.Parameters.AddWithValue("s", 3);
                // pg_sleep(3) outlasts the one-second timeout, so the call throws an
                // NpgsqlException.
                cmd.Command.CommandTimeout = 1;
                timeout = Assert.ThrowsAny<NpgsqlException>(() => cmd.Command.ExecuteNonQuery());
            }
            // ThrowNpgException returns an exception rather than throwing it: a timeout comes back
            // as a TimeoutDBException, and the syntax error below comes back as the same instance.
            Assert.IsType<TimeoutDBException>(TimeoutDBException.ThrowNpgException(timeout));

            Exception syntax;
            using (var cmd = new IndependentNpgCommand(CommandType.Text, "SELEC 1"))
                syntax = Assert.ThrowsAny<NpgsqlException>(() => cmd.Command.ExecuteNonQuery());
            Assert.Same(syntax, TimeoutDBException.ThrowNpgException(syntax));
        }
    }
}
