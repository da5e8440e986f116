/*
 * Response data contract with a read-only OperationID and work item link.
 */
namespace ObviNix.WorkFlows.Interfaces.Cases
{
    using ObviNix.WorkFlows.Interfaces.Base;
    public interface IWorkItemDataResponse
    {
        string OperationID { get; }

        IWorkItem WorkItem { get; set; }
    }
}
