/*
 * Request data contract holding a link to its owning work item.
 */
namespace ObviNix.WorkFlows.Interfaces.Cases
{
    using ObviNix.WorkFlows.Interfaces.Base;
    public interface IWorkItemDataRequest
    {
        IWorkItem WorkItem { get; set; }
    }
}
