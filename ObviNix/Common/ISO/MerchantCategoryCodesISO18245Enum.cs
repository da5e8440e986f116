using ObviNix.Common.Helpers;

namespace ObviNix.Common.ISO
{
    /// <summary>
    /// https://en.wikipedia.org/wiki/Merchant_category_code
    /// </summary>
    public enum MerchantCategoryCodesISO18245Enum
    {
        //
        // Summary:
        //     RFU - Reserved for Future Usage
        [AdditionalEnumValueAttribute("9700")]
        RFU_9700 = 0,
        //
        // Summary:
        //     Local and Suburban Passenger Transportation
        [AdditionalEnumValueAttribute("4111")]
        LocalAndSuburbanPassengerTransportation = 1,
    }
}
