namespace ObviNix.WorkFlows.Entities
{
    /// <summary>
    /// Gives us different type of work item that is really simplify the logic.
    /// </summary>
    public enum WorkItemState
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches none of these.
        /// </summary>
        ToProcess = 1,
        Processing = 2,
        CompletedSuccessfully = 3,
        CompletedWithErrors = 4,
        Cancelled = 5
    }
}
