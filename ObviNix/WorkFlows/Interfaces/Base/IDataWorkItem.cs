namespace ObviNix.WorkFlows.Interfaces.Base
{
    /// <summary>
    /// Creates an interface to get any specific type of class.
    /// </summary>
    public  interface IDataWorkItem
    {
        /// <summary>
        /// Back link from data to the item that owns it.
        /// </summary>
        IWorkItem WorkItem { get; set; }
    }
}
