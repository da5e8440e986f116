/*
 * Holds the request, the response and the owning work item for a request/response work item as
 * plain stored references, with no validation or defaults, so each property stays null until it is
 * assigned. The generic subclass adds lazy creation over Request and Response.
 */
namespace ObviNix.WorkFlows.Entities.Cases
{
    using ObviNix.WorkFlows.Interfaces.Base;
    using ObviNix.WorkFlows.Interfaces.Cases;

    public class DataWorkItemByRequestResponseBase : IDataWorkItemByRequestResponse
    {
        private IWorkItemDataRequest request;

        private IWorkItemDataResponse response;

        private IWorkItem workItem;

        public IWorkItemDataRequest Request
        {
            get
            {
                return request;
            }

            set
            {
                request = value;
            }
        }

        public IWorkItemDataResponse Response
        {
            get
            {
                return response;
            }

            set
            {
                response = value;
            }
        }

        public IWorkItem WorkItem
        {
            get
            {
                return workItem;
            }

            set
            {
                workItem = value;
            }
        }
    }
}
