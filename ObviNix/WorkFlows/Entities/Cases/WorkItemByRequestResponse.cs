/*
 * Narrows WorkItemByExtensionPoint so that its data must carry a request and a response; it adds
 * no members.
 */
namespace ObviNix.WorkFlows.Entities.Cases
{
    using ObviNix.WorkFlows.Interfaces.Base;
    using ObviNix.WorkFlows.Interfaces.Cases;

    public abstract class WorkItemByRequestResponse<D, WF> : WorkItemByExtensionPoint<D, WF> where D : IDataWorkItemByRequestResponse, new() where WF :class, IWorkFlow
    {
        

    }
}
