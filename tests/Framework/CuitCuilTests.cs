using System.ComponentModel.DataAnnotations;
using ObviNix.Core.Entities.Entities;
using Xunit;

namespace ObviNix.Tests.Framework
{
    public class CuitCuilTests
    {
        [Fact]
        public void GeneratedCuitLoadsBackAndPassesTheValidator()
        {
            var cuit = new CuitCuil("12345678", CuitCuilTypesEnum.Male);
            Assert.Equal(CuitCuilValidationResultEnum.Success, cuit.Generate());
            Assert.Equal("20123456786", cuit.Value.Replace("-", ""));

            var loaded = new CuitCuil();
            Assert.Equal(CuitCuilValidationResultEnum.Success, loaded.LoadData("20-12345678-6"));
            Assert.Equal(CuitCuilTypesEnum.Male, loaded.CuitCuilType);
            Assert.Null(new CuitValidatorAttribute().GetValidationResult("20123456786", new ValidationContext(new object())));
        }

        [Theory]
        [InlineData("20-12345678-5", CuitCuilValidationResultEnum.WrongCheckDigit)]
        [InlineData("99-12345678-6", CuitCuilValidationResultEnum.WrongCUITCUILType)]
        [InlineData("2012345678", CuitCuilValidationResultEnum.WrongCUITCUILLength)]
        public void LoadDataReportsWhatIsWrong(string data, CuitCuilValidationResultEnum expected)
        {
            Assert.Equal(expected, new CuitCuil().LoadData(data));
        }

        [Fact]
        public void ValidatorGivesTheLengthMessageFromTheEnumCode()
        {
            var result = new CuitValidatorAttribute().GetValidationResult("2012345678", new ValidationContext(new object()));
            Assert.Equal("El CUIT debe tener 11 números", result.ErrorMessage);
        }
    }
}
