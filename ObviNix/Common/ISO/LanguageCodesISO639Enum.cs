using ObviNix.Common.Helpers;

namespace ObviNix.Common.ISO
{
    /// <summary>
    /// https://en.wikipedia.org/wiki/List_of_ISO_639-1_codes
    /// </summary>
    public enum LanguageCodesISO639Enum
    {
        //
        // Summary:
        //     Chinese - 1 Alpha Code
        [AdditionalEnumValueAttribute("ZH")]
        Chinese = 0,
        //
        // Summary:
        //     Spanish (637) 1 Alpha Code + 3 Alpha Code
        [AdditionalEnumValueAttribute("ES")]
        Spanish = 1,
        //
        // Summary:
        //     English (254) 1 Alpha Code + 3 Alpha Code
        [AdditionalEnumValueAttribute("EN")]
        English = 2,
        //
        // Summary:
        //     Portuguese 1 Alpha Code
        [AdditionalEnumValueAttribute("PT")]
        Portuguese = 3,
    }
}
