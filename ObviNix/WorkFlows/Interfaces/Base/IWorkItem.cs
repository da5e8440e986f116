namespace ObviNix.WorkFlows.Interfaces.Base
{
    using ObviNix.WorkFlows.Entities;
    using System;
    /// <summary>
    /// Main interface to provide an execution item.
    /// </summary>
    public interface IWorkItem 
    {

        int Key { get; }

        string WorkItemType { get; }
        
        string StateName { get;  }

        IWorkFlow WorkFlowGeneric { get ; set; }

        /// <summary>
        /// When true, the workflow asks GetRequiredWorkItem before running this item.
        /// </summary>
        bool ShouldCheckRequiredWorkItems { get;}
        /// <summary>
        /// Gets or sets the trigger work item. (Los elementos que se finalizan al recibir un ok)
        /// </summary>
        /// <value>
        /// The trigger work item.
        /// </value>
        IWorkItem TriggerWorkItem { get; set; }

        IWorkItem PreviousWorkItem { get; set; }

        IWorkItem NextWorkItem { get; set; }

        IDataWorkItem Data { get; set; }

        WorkItemState State { get; set; }

        bool IsCompleted { get; }
        bool IsCancelled { get; }

        bool HasPreviousWorkItem { get; }

        bool ShouldClearCompletedWorkItems { get; }

        /// <summary>
        /// Action to set the state of the instance to Processing and close the work item.
        /// </summary>
        void PreExecute();

        /// <summary>
        /// Marks the item as processing and raises ExecuteHandler.
        /// </summary>
        void Execute();

        /// <summary>
        /// Sets the final state from the item's own success check and raises the matching event.
        /// </summary>
        void PostExecute();

        /// <summary>
        /// Item that must run first, or null when none is needed.
        /// </summary>
        IWorkItem GetRequiredWorkItem();

        /// <summary>
        /// Successor step, or null when the chain ends here.
        /// </summary>
        IWorkItem GetNextWorkItem();

        IWorkItem GetForTriggetWorkItem();

        event EventHandler PostExecuteSuccessfullyHandler;
        event EventHandler ExecuteHandler;
        event EventHandler PostExecuteWithErrorsHandler;
    }


}
