namespace ObviNix.Common.Log
{
    /// <summary>
    /// Ordered levels 1 to 3; a higher value means more detail.
    /// </summary>
    public enum LogLevel
    {
        Minimum = 0x01,
        Normal = 0x02,
        Maximum = 0x03,
        /// <summary>
        /// Main flow, errors and important events are logged at every level; debug detail only at the highest.
        /// </summary>
        Main = Minimum,
        Important = Minimum,
        Error = Minimum,
        Debug = Maximum
    }
}
