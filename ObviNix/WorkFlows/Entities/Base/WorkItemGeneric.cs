namespace ObviNix.WorkFlows.Entities.Base
{
    using ObviNix.WorkFlows.Interfaces.Base;

    /// <summary>
    /// Creates a work item that can store the necessary data and validate the required, next and triggering work item.
    /// </summary>
    /// <typeparam name="D">Type that implements <see cref="IDataWorkItem"/>.</typeparam>
    public abstract class WorkItemGeneric<D,WF> : WorkItemBase where D : IDataWorkItem, new() where WF : class, IWorkFlow
    {

        /// <summary>
        /// Lazily creates the data and links it back to this item.
        /// </summary>
        public new D Data
        {
            get
            {
                if (base.Data == null)
                {
                    base.Data = new D();
                    base.Data.WorkItem = this;
                }

                return (D)base.Data;
            }

            set
            {
                base.Data = value;
            }
        }

        public WF WorkFlow
        {
            get
            {
                // Null when the workflow is not a WF.
                return WorkFlowGeneric as WF;
            }

            set
            {
                WorkFlowGeneric = value;
            }
        }


    }
}
