namespace ObviNix.Common.Validations
{
    /// <summary>
    /// Only the success and error kinds; the hex values are fixed.
    /// </summary>
    public enum BusinessValidationMessageTypeEnum
    {
        Success = 0x01,
        Error = 0x02,
    }
}
