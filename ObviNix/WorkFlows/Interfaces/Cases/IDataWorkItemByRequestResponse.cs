namespace ObviNix.WorkFlows.Interfaces.Cases
{
    using ObviNix.WorkFlows.Interfaces.Base;

    /// <summary>
    /// Creates an interface to get any specific type of class.
    /// </summary>
    public  interface IDataWorkItemByRequestResponse : IDataWorkItem
    {

        /// <summary>
        /// Request sent by the step; typed access is given by the generic data class.
        /// </summary>
        IWorkItemDataRequest Request { get; set; }
        IWorkItemDataResponse Response { get; set; }
     }
}
