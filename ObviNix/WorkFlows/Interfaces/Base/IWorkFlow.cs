namespace ObviNix.WorkFlows.Interfaces.Base
{

    /// <summary>
    /// Gets an Initial search for the IWorkFlow items
    /// </summary>
    public interface IWorkFlow
    {
        /// <summary>
        /// Starts the workflow from its initial item.
        /// </summary>
        void InitExecute();

    }

}
