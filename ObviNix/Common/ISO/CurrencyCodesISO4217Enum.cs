using ObviNix.Common.Helpers;

namespace ObviNix.Common.ISO
{
    /// <summary>
    /// https://www.six-group.com/en/products-services/financial-information/market-reference-data/data-standards.html#scrollTo=currency-codes
    /// https://en.wikipedia.org/wiki/ISO_4217
    /// </summary>
    public enum CurrencyCodesISO4217Enum
    {
        //
        // Summary:
        //     Argentina - Peso Argentino (ARS - 032)
        [AdditionalEnumValueAttribute("032")]
        Argentina_Peso = 0,
        //
        // Summary:
        //     Brazil - Real (BRL - 986)
        [AdditionalEnumValueAttribute("986")]
        Brasil_Real = 1,
        //
        // Summary:
        //     Uruguay - Peso Uruguayo (UYU - 858)
        [AdditionalEnumValueAttribute("858")]
        Uruguay_Peso = 2,
        //
        // Summary:
        //     Paraguay - Guarani (PYG - 600)
        [AdditionalEnumValueAttribute("600")]
        Paraguay_Guarani = 3,
        //
        // Summary:
        //     Chile - Peso (CLP - 152)
        [AdditionalEnumValueAttribute("152")]
        Chile_Peso = 4,
        //
        // Summary:
        //     Colombia - Peso (COP - 170)
        [AdditionalEnumValueAttribute("170")]
        Colombia_Peso = 5,
        //
        // Summary:
        //     China - Renminbi (CNY - 156)
        [AdditionalEnumValueAttribute("156")]
        China_Renminbi = 6,
    }
}
