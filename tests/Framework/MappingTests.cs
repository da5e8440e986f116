/*
 * Tests the mapper base class with two mappers. ParamMapper converts Param to ParamVM and back,
 * and registers CategoryMapper as a related mapper. That puts the ParamCategory/CategoryVM pair
 * into ParamMapper's type equivalence table next to its own pair.
 */
using ObviNix.Core.Entities;
using ObviNix.Core.Mappers;
using ObviNix.Core.ViewModels.Base;
using Xunit;

namespace ObviNix.Tests.Framework
{
    public class CategoryVM : ViewModelBase
    {
        public string Name { get; set; }
    }

    public class CategoryMapper : MapperGeneric<CategoryVM, ParamCategory> { }

    public class ParamMapper : MapperGeneric<ParamVM, Param>
    {
        /// <summary>
        /// Registering CategoryMapper here is what adds the ParamCategory and CategoryVM entries
        /// checked at the end of the test.
        /// </summary>
        protected override void AddRelatedMappers() { AddRelatedMapper<CategoryMapper>(); }
    }

    /// <summary>F7: entity and view model mapped both ways by a caller's MapperGeneric.</summary>
    public class MappingTests
    {
        [Fact]
        public void Mapper_maps_both_ways_and_takes_in_related_mappers()
        {
            var mapper = new ParamMapper();

            var vm = mapper.Map<Param, ParamVM>(new Param { EntityID = 5, Active = true, Name = "IVA", Value = "21" });
            Assert.Equal(5, vm.EntityID);
            Assert.True(vm.Active);
            Assert.Equal("IVA", vm.Name);
            Assert.Equal("21", vm.Value);

            // Mapping onto an existing entity does not overwrite Description, so the value already
            // set on the target survives.
            var back = mapper.Map<ParamVM, Param>(vm, new Param { Description = "kept" });
            Assert.Equal("21", back.Value);
            Assert.Equal("kept", back.Description);

            var pairs = mapper.GetInnerMapperEquivalences();
            Assert.Equal(typeof(ParamVM), pairs[typeof(Param)]);
            Assert.Equal(typeof(Param), pairs[typeof(ParamVM)]);
            Assert.Equal(typeof(CategoryVM), pairs[typeof(ParamCategory)]);
            Assert.Equal(typeof(ParamCategory), pairs[typeof(CategoryVM)]);
            // The interface property returns the same dictionary instance as
            // GetInnerMapperEquivalences.
            Assert.Same(pairs, ((ObviNix.Mappers.IMapperGeneric)mapper).TypeEquivalences);
        }
    }
}
