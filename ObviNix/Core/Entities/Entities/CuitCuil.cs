/*
 * Builds and checks 11-digit CUIT/CUIL codes made of a 2-digit type prefix, an 8-digit document
 * number and a modulo 11 check digit. Generate works from DocumentNumber and CuitCuilType set
 * beforehand. LoadData parses a full code instead. Both methods validate first, and only a
 * successful run fills CheckDigit and Value. Both paths share CalculateCheckDigit and
 * CalculateValue, which pad the document number to eight digits and take the type prefix from the
 * enum's additional string value.
 */
using ObviNix.Common.Helpers;
using System.ComponentModel.DataAnnotations;
namespace ObviNix.Core.Entities.Entities
{
    public class CuitCuil
    {
        private const int CUIT_CUIL_LENGTH = 11;
        private const int TYPE_LENGTH = 2;
        private const int DOC_NUMBER_LENGTH = 8;
        private const int CHECK_DIGIT_LENGTH = 1;

        public string DocumentNumber { get; set; }
        public CuitCuilTypesEnum CuitCuilType { get; set; }

        /// <summary>
        /// Remains 0, and Value remains null, until a Generate or LoadData call succeeds.
        /// </summary>
        public int CheckDigit { get; private set; }
        public string Value { get; private set; }

        public CuitCuil(string docNumber, CuitCuilTypesEnum type)
        {
            this.DocumentNumber = docNumber;
            this.CuitCuilType = type;
        }

        public CuitCuil() { }

        public CuitCuilValidationResultEnum Generate()
        {
            CuitCuilValidationResultEnum validationResult = this.ValidateToGenerate();
            if (validationResult == CuitCuilValidationResultEnum.Success)
            {
                this.CheckDigit = this.CalculateCheckDigit();
                this.Value = this.CalculateValue();
            }
            return validationResult;
        }

        public CuitCuilValidationResultEnum LoadData(string data)
        {
            // Dashes and underscores are stripped first, so 20-12345678-6 loads as 20123456786.
            // Null stays null and fails with NoDataToLoad.
            data = data?.Replace("-", string.Empty)?.Replace("_", string.Empty);
            CuitCuilValidationResultEnum validationResult = this.ValidateLoadData(data);
            if (validationResult == CuitCuilValidationResultEnum.Success)
            {
                int pos = 0;
                string type = data.Substring(pos, TYPE_LENGTH);
                pos += TYPE_LENGTH;

                // The two-digit prefix is mapped back to an enum member through its additional
                // value. An unknown prefix returns before any property is changed.
                var enumValue = Enums.GetAdditionalEnumValue<CuitCuilTypesEnum>(type);
                if (enumValue.HasValue)
                {
                    this.CuitCuilType = enumValue.Value;
                }
                else
                {
                    return CuitCuilValidationResultEnum.WrongCUITCUILType;
                }

                // DocumentNumber is set before the check digit is verified, so a WrongCheckDigit
                // result still leaves the parsed type and number on the object.
                string docNumber = data.Substring(pos, DOC_NUMBER_LENGTH);
                pos += DOC_NUMBER_LENGTH;
                this.DocumentNumber = docNumber;

                string checkDigitString = data.Substring(pos, CHECK_DIGIT_LENGTH);
                pos += CHECK_DIGIT_LENGTH;
                // The digit is recomputed from the parsed prefix and number, then compared as text
                // with the last character.
                int checkDigit = this.CalculateCheckDigit();
                if (checkDigitString != checkDigit.ToString())
                {
                    return CuitCuilValidationResultEnum.WrongCheckDigit;
                }
                this.CheckDigit = checkDigit;

                this.Value = this.CalculateValue();

            }
            return validationResult;
        }

        public CuitCuilValidationResultEnum ValidateToGenerate()
        {
            if (string.IsNullOrEmpty(this.DocumentNumber))
            {
                return CuitCuilValidationResultEnum.NotDocumentNumber;
            }
            // Digits only (no sign or spaces), and at most 8 of them, as the check digit needs.
            long val = 0;
            if (!long.TryParse(this.DocumentNumber, System.Globalization.NumberStyles.None, null, out val))
            {
                return CuitCuilValidationResultEnum.IsNotNumber;
            }
            // Shorter numbers pass and are padded later, so 1234567 becomes 01234567.
            if (this.DocumentNumber.Length > DOC_NUMBER_LENGTH)
            {
                return CuitCuilValidationResultEnum.WrongCUITCUILLength;
            }
            return CuitCuilValidationResultEnum.Success;
        }

        public CuitCuilValidationResultEnum ValidateLoadData(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return CuitCuilValidationResultEnum.NoDataToLoad;
            }
            long val = 0;
            // Checks only that the stripped text parses as a long and is exactly 11 characters
            // long. LoadData then checks the prefix and the check digit.
            if (!long.TryParse(data, out val))
            {
                return CuitCuilValidationResultEnum.IsNotNumber;
            }
            if (data.Length != CUIT_CUIL_LENGTH)
            {
                return CuitCuilValidationResultEnum.WrongCUITCUILLength;
            }

            return CuitCuilValidationResultEnum.Success;
        }

        private string CalculateValue()
        {
            // Concatenates prefix, padded number and check digit; for example, 20, 12345678 and 6
            // give 20123456786.
            string type = this.CuitCuilType.GetAdditionalStringValue();
            string docNumber = this.FormatDocNumber(this.DocumentNumber);
            return string.Format("{0}{1}{2}", type, docNumber, this.CheckDigit);
        }

        private int CalculateCheckDigit()
        {
            string type = this.CuitCuilType.GetAdditionalStringValue();
            string docNumber = this.FormatDocNumber(this.DocumentNumber);
            string cuitWithoutCheckDigit = type + docNumber;

            return CalculateCheckDigit(cuitWithoutCheckDigit);
        }

        private string FormatDocNumber(string docNumber)
        {
            // Left-pads with zeros to eight characters; a longer string comes back unchanged.
            return docNumber.PadLeft(DOC_NUMBER_LENGTH, '0');
        }

        private int CalculateCheckDigit(string cuitCuilWithoutCheckDigit)
        {
            // One weight per digit of prefix plus number, so the input must have at most ten
            // digits.
            int[] multipliers = new int[10] { 5, 4, 3, 2, 7, 6, 5, 4, 3, 2 };
            char[] charArray = cuitCuilWithoutCheckDigit.ToCharArray();
            int modulo = 0;
            for (int i = 0; i < cuitCuilWithoutCheckDigit.Length; i++)
            {
                modulo = modulo + int.Parse(charArray[i].ToString()) * multipliers[i];
            }
            // For 2012345678 the weighted sum is 10+0+3+4+21+24+25+24+21+16 = 148. Since 148 mod
            // 11 = 5, the digit is 11 - 5 = 6. A remainder of 0 gives 11, which is mapped to 0
            // below.
            modulo = CUIT_CUIL_LENGTH - (modulo % CUIT_CUIL_LENGTH);
            if (modulo == CUIT_CUIL_LENGTH)
            {
                modulo = 0;
            }
            return modulo;
        }
    }
}
