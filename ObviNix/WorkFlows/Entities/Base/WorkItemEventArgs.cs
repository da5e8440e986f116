/*
 * Carries the work item that raised an execution or completion event.
 */
namespace ObviNix.WorkFlows.Entities.Base
{
    using ObviNix.WorkFlows.Interfaces.Base;
    using System;

    public class WorkItemEventArgs : EventArgs
    {
        public IWorkItem Item { get; set; }
    }
}
