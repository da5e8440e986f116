using ObviNix.Common.Helpers;

namespace ObviNix.Common.ISO
{
    /// <summary>
    /// https://en.wikipedia.org/wiki/ISO_3166-1_alpha-2
    /// </summary>
    public enum CountryCodesISO3166Enum
    {
        //
        // Summary:
        //     Argentina - ALPHA-2
        [AdditionalEnumValueAttribute("AR")]
        Argentina = 0,
        //
        // Summary:
        //     Brasil - ALPHA-2
        [AdditionalEnumValueAttribute("BR")]
        Brasil = 1,
        //
        // Summary:
        //     Uruguay - ALPHA-2
        [AdditionalEnumValueAttribute("UY")]
        Uruguay = 2,
        //
        // Summary:
        //     Paraguay - ALPHA-2
        [AdditionalEnumValueAttribute("PY")]
        Paraguay = 3,
        //
        // Summary:
        //     Chile - ALPHA-2
        [AdditionalEnumValueAttribute("CL")]
        Chile = 4,
        //
        // Summary:
        //     Colombia - ALPHA-2
        [AdditionalEnumValueAttribute("CO")]
        Colombia = 5,
        //
        // Summary:
        //     China - ALPHA-2
        [AdditionalEnumValueAttribute("CN")]
        China = 6,
    }
}
