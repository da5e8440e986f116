/*
 * Tests the validation helpers on small types declared here. IsValid, ValidationManager and
 * ValidateEntity are checked on Module and Coded. CuitCuil generation and loading are checked as
 * well. The CUIT and telephone attributes run through the DataAnnotations Validator. The
 * SydenoNullOrEmpty and StringLength attributes are checked through LogicHelper, which records
 * each failure as an alert on the logic object passed in.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ObviNix.Common.Helpers;
using ObviNix.Core.Common.Context;
using ObviNix.Core.Entities;
using ObviNix.Core.Entities.Attributes;
using ObviNix.Core.Entities.Entities;
using ObviNix.Core.Service.Logic;
using ObviNix.Core.Service.Logic.Helpers;
using Xunit;

namespace ObviNix.Tests.Framework
{
    /// <summary>F8: entity validation, CUIT/CUIL and telephone checks, attribute-driven request checks.</summary>
    [Collection(FrameworkCollection.Name)]
    public class ValidationTests
    {
        public ValidationTests() { Fw.Use(); }

        /// <summary>
        /// Every field holds a value the Module rules accept, and each test breaks one field at a
        /// time from this base.
        /// </summary>
        static Module ValidModule()
        {
            return new Module { Name = "Home", Caption = "Inicio", Action = "Index", Description = "Start", Type = 1, Order = 1 };
        }

        [Fact]
        public void Entities_report_their_invalid_properties_with_resource_messages()
        {
            Assert.Empty(ValidModule().IsValid());
            Assert.True(ValidateEntity.Validate(ValidModule()));

            var module = ValidModule();
            module.Caption = null;
            // Type 5 lies outside the allowed range 0 to 3, and a null Caption breaks the required
            // rule.
            module.Type = 5;
            var errors = module.IsValid();

            Assert.Equal("Campo [Caption] es Requerido.", errors["Caption"]);
            Assert.Equal("El campo [Type] debe contener un valor mayor o igual a [0] y menor o igual a [3].", errors["Type"]);
            // GetErrorsCount gives the same property-to-message map as IsValid.
            Assert.Equal(errors, ValidationManager.GetErrorsCount(module));
            // "abc" fails both the two-character limit and the digits-only pattern, and both
            // messages end up in the single entry for Code.
            string both = Assert.Single(new Coded { Code = "abc" }.IsValid()).Value;
            Assert.Contains("Campo [Code] debe contener max. [2] digitos.", both);
            Assert.Contains("Code: solo digitos.", both);
            Assert.False(ValidationManager.IsEntityValid(module));
            Assert.True(ValidationManager.IsEntityValid(ValidModule()));
            // After these calls the application context holds one alert per failure; the Type
            // alert names the field Tipo, while IsValid uses Type.
            Assert.False(ValidateEntity.Validate(module));
            Assert.Equal(new[] { "Campo [Caption] es Requerido.", "El campo [Tipo] debe contener un valor mayor o igual a [0] y menor o igual a [3]." },
                ApplicationContextCoreContainer.Instance.Alerts.Select(a => a.Message).OrderBy(m => m));
        }

        public class Coded : ObviNix.Core.Entities.Base.EntityBase
        {
            [System.ComponentModel.DataAnnotations.StringLength(2, ErrorMessageResourceType = typeof(ObviNix.Common.Resources.BusinessValidationMessages), ErrorMessageResourceName = "LongitudMaximaRestringida")]
            [RegularExpression("^[0-9]*$", ErrorMessage = "{0}: solo digitos.")]
            public virtual string Code { get; set; }
        }

        [Theory]
        [InlineData("123456789", CuitCuilValidationResultEnum.WrongCUITCUILLength)]
        [InlineData("-1234567", CuitCuilValidationResultEnum.IsNotNumber)]
        public void Cuit_generation_rejects_a_document_that_is_not_eight_digits(string document, CuitCuilValidationResultEnum expected)
        {
            // Generation needs an eight-digit document: nine digits give a length error, and
            // "-1234567" has eight characters but includes a sign, so it is not a number.
            Assert.Equal(expected, new CuitCuil(document, CuitCuilTypesEnum.Male).Generate());
        }

        [Theory]
        [InlineData("27123456780", CuitCuilValidationResultEnum.Success)]
        [InlineData("20-1234567A-6", CuitCuilValidationResultEnum.IsNotNumber)]
        [InlineData("", CuitCuilValidationResultEnum.NoDataToLoad)]
        [InlineData("20-12345678-5", CuitCuilValidationResultEnum.WrongCheckDigit)]
        [InlineData("99-12345678-6", CuitCuilValidationResultEnum.WrongCUITCUILType)]
        [InlineData("2012345678", CuitCuilValidationResultEnum.WrongCUITCUILLength)]
        public void Cuit_check_digit_eleven_and_bad_input(string cuit, CuitCuilValidationResultEnum expected)
        {
            var loaded = new CuitCuil();
            // Hyphens are accepted, since "20-12345678-5" fails only on its check digit; a letter,
            // an empty string, an unknown prefix such as 99, and ten digits each give a separate
            // result.
            Assert.Equal(expected, loaded.LoadData(cuit));
            if (expected == CuitCuilValidationResultEnum.Success)
            {
                // On success, generating again from the loaded document and type reproduces the
                // input without hyphens.
                var generated = new CuitCuil(loaded.DocumentNumber, loaded.CuitCuilType);
                Assert.Equal(CuitCuilValidationResultEnum.Success, generated.Generate());
                Assert.Equal(cuit.Replace("-", ""), generated.Value);
            }
        }

        public class Contact
        {
            [CuitValidator] public string Cuit { get; set; }
            [TelephonePrefixValidator] public string Prefix { get; set; }
            [TelephoneValidator] public string Telephone { get; set; }
            [PrefixAndTelephoneValidator] public string Full { get; set; }
        }

        static string[] Check(Contact contact)
        {
            var results = new System.Collections.Generic.List<ValidationResult>();
            // With validateAllProperties true every attribute runs, and the second assertion in
            // the test below expects the messages in property order.
            Validator.TryValidateObject(contact, new ValidationContext(contact), results, true);
            return results.Select(r => r.ErrorMessage).ToArray();
        }

        [Fact]
        public void Cuit_and_telephone_attributes()
        {
            Assert.Empty(Check(new Contact { Cuit = "20123456786", Prefix = "11", Telephone = "44445555", Full = "1144445555" }));
            // Each field breaks one rule: a wrong check digit, a prefix starting with 0, a number
            // starting with 15, and a prefix plus number that is not ten digits long.
            Assert.Equal(new[] { "El CUIT ingresado es incorrecto.", "El prefijo del teléfono no debe comenzar con 0",
                    "El teléfono no debe iniciar con 15", "El prefijo más el teléfono debe tener 10 números" },
                Check(new Contact { Cuit = "20123456785", Prefix = "011", Telephone = "1544445555", Full = "11" }));
            Assert.Equal(TelephoneValidatorResultEnum.NotANumber, TelephoneValidatorAttribute.Validate("44-45"));
            // A leading space counts as a pattern failure, not as a non-number.
            Assert.Equal(TelephoneValidatorResultEnum.WrongPattern, TelephoneValidatorAttribute.Validate(" 1544445555"));
            Assert.Equal(TelephonePrefixValidatorResultEnum.WrongPattern, TelephonePrefixValidatorAttribute.Validate(" 011"));
        }

        public class Request
        {
            public bool Invoice { get; set; }
            [SydenoNullOrEmpty(Name = "Nombre")] public string Name { get; set; }
            [SydenoNullOrEmpty(Name = "Monto", CustomMessage = "Falta el monto")] public decimal? Amount { get; set; }
            /// <summary>
            /// The CUIT is required only when the property named by
            /// ConditionalValidationPropertyName, Invoice, is true.
            /// </summary>
            [SydenoNullOrEmpty(Name = "CUIT", ConditionalValidationPropertyName = "Invoice")] public string Cuit { get; set; }
            /// <summary>
            /// A null Code fails this rule, as the last InlineData row shows, instead of being
            /// skipped.
            /// </summary>
            [ObviNix.Core.Entities.Attributes.StringLength(10, 3, Name = "Código")] public string Code { get; set; }
        }

        [Theory]
        [InlineData("ana", 1, false, null, "ABCD", null)]
        [InlineData(null, 1, false, null, "ABCD", "Debe completar el campo Nombre!")]
        [InlineData("ana", null, false, null, "ABCD", "Falta el monto")]
        [InlineData("ana", 1, true, null, "ABCD", "Debe completar el campo CUIT!")]
        [InlineData("ana", 1, true, "20123456786", "AB", "El campo Código debe tener entre 3 y 10 caracteres!")]
        [InlineData("ana", 1, false, null, null, "El campo Código debe tener entre 3 y 10 caracteres!")]
        public void Logic_helper_checks_required_and_length_attributes(string name, int? amount, bool invoice, string cuit, string code, string alert)
        {
            var logic = new ParamLogic();
            var request = new Request { Name = name, Amount = amount, Invoice = invoice, Cuit = cuit, Code = code };

            // && stops at the first failing check, so each row produces at most one alert, which
            // the last assertion relies on.
            bool valid = LogicHelper.VerifyNullOrEmpty(logic, request) && LogicHelper.VerifyStringLength(logic, request);

            Assert.Equal(alert == null, valid);
            Assert.Equal(alert, logic.MyAlerts.Select(a => a.Message).SingleOrDefault());
        }
    }
}
