/*
 * Exposes Request and Response as concrete types, creating each on first read and linking it to
 * the data's WorkItem at that moment. If WorkItem is still null on that first read, the created
 * object keeps a null link, because the link is not refreshed later. The setters store values
 * without linking them.
 */
namespace ObviNix.WorkFlows.Entities.Cases
{
    using ObviNix.WorkFlows.Interfaces.Base;
    using ObviNix.WorkFlows.Interfaces.Cases;

    public class DataWorkItemByRequestResponseGeneric<REQ, RES> : DataWorkItemByRequestResponseBase where REQ : IWorkItemDataRequest, new() where RES : IWorkItemDataResponse, new()
    {
        public new REQ Request
        {
            get
            {
                if (base.Request==null)
                {
                    base.Request = new REQ();
                    base.Request.WorkItem = WorkItem;
                }
                return (REQ)base.Request;
            }

            set
            {
                base.Request = value;
            }
        }

        public new RES Response
        {
            get
            {
                if (base.Response == null)
                {
                    base.Response = new RES();
                    base.Response.WorkItem = WorkItem;
                }
                return (RES) base.Response;
            }

            set
            {
                base.Response = value;
            }
        }
    }
}
