/*
 * Splits execution into two phases for items that wait on an external response: Execute runs only
 * PreExecute and Execute, leaving the item processing, and ContinueExecute later feeds in the
 * response, completes the item and starts its successor. Unlike the base class, IsProcessing is a
 * stored flag, and each real change raises WorkFlowProcessChange when MustNotifyEvents is set. A
 * failure in either phase marks the item CompletedWithErrors, resets the flag and rethrows.
 */
namespace ObviNix.WorkFlows.Entities.Cases
{
    using ObviNix.WorkFlows.Entities.Base;
    using ObviNix.WorkFlows.Interfaces.Base;
    using System;

    public class WorkFlowByRequestResponse<WI, RESType> : WorkFlowGeneric<WI> where WI : IWorkItem
    {
        private bool isProcessing;

        public event EventHandler WorkFlowProcessChange;

        protected virtual bool ShouldCleanCompletedItems
        {
            get
            {
                return false;
            }
        }

        public override bool IsProcessing
        {
            get
            {
                return this.isProcessing;
            }

            set
            {
                // True only when the new value differs: with false stored and true given, !false
                // == true, so the event fires, while setting true again does not.
                bool valueChanged = (!this.isProcessing == value);
                this.isProcessing = value;
                if (valueChanged)
                {
                    this.TriggerWorkFlowProcessChangeEvent(value);
                }
            }
        }

        public virtual void ContinueExecute(WI workItem, RESType response)
        {
            WI nextworkitem = ProcessContinueExecute(workItem, response);
            // Set before clearing, because the base clear step skips removal while this flag is
            // true.
            IsProcessing = (nextworkitem != null);
            ClearCompletedItems(workItem);
           
        }

        public override void ClearCompletedItems(WI currentWorkItem)
        {
            #region Clear Items
            if (ShouldCleanCompletedItems)
            {
                // Clearing needs the subclass opt-in, an item that ends its chain and that item's
                // own opt-in, on top of the base rule.
                if (currentWorkItem != null && currentWorkItem.NextWorkItem == null && currentWorkItem.ShouldClearCompletedWorkItems)
                {
                    base.ClearCompletedItems(currentWorkItem);
                }
            }
            #endregion
        }

        public override void Cancel()
        {
            base.Cancel();
            IsProcessing = false;
        }

        protected virtual void TriggerWorkFlowProcessChangeEvent(bool isProcessing)
        {
            if (this.WorkFlowProcessChange != null && this.MustNotifyEvents)
            {
                var args = new WorkFlowEventArgs() { IsProcessing = isProcessing };
                this.WorkFlowProcessChange(this, args);
            }

        }

        protected void SetIsProcessing(bool isProcessing)
        {
            this.IsProcessing = isProcessing;
        }

        public override void Execute(WI item)
        {
            try
            {
                // Nested Execute calls set the flag again, but only the first actual change raises
                // the event.
                IsProcessing = true;
                base.Execute(item);
            }
            catch (Exception )
            {

                if (item!=null && item.State!= WorkItemState.CompletedWithErrors)
	            {
                    item.State = WorkItemState.CompletedWithErrors;
	            }
                IsProcessing = false;
                throw ;
            }


        }

        protected override void ExecuteWork(WI item)
        {
            // Assigned here because the waiting-item path in ProcessContinueExecute calls
            // ExecuteWork without going through Execute.
            item.WorkFlowGeneric = this;
            item.PreExecute();
            item.Execute();
        }

        public WI ProcessContinueExecute(WI workItem, RESType response)
        {
            try
            {
                // ProcessResponse lets a subclass store the response before PostExecute decides on
                // success, so the success check can read it.
                ProcessResponse(workItem, response);
                workItem.PostExecute();
                IWorkItem nextworkitem = null;

                #region Validate if there are Next WorkItems

                nextworkitem = workItem.GetNextWorkItem();
                if (nextworkitem != null)
                {
                    // Assigned directly, so an override of SetTriggerWorkItem does not take part
                    // on this path.
                    nextworkitem.TriggerWorkItem = workItem.TriggerWorkItem;
                    nextworkitem.PreviousWorkItem = workItem;
                    workItem.NextWorkItem = nextworkitem;
                    this.Execute((WI)nextworkitem);

                }

                #endregion

                #region Validate If There are Work Items to Trigger
                else if (workItem.TriggerWorkItem!=null)
                {
                    nextworkitem = (WI)workItem.TriggerWorkItem;
                    nextworkitem.PreviousWorkItem = workItem;
                    workItem.NextWorkItem = nextworkitem;
                    this.Execute((WI)workItem.TriggerWorkItem);
                }
                #endregion

                #region Validate If There are Work to Process
                else if (ToProcessWorkItem != null)
                {
                    // The waiting item is already in Items, so it is started without adding it
                    // again, and returned as the successor.
                    nextworkitem = ToProcessWorkItem;
                    this.ExecuteWork((WI)nextworkitem);
                }
                #endregion

                // A successor cancelled while it was starting yields null, so ContinueExecute
                // reports the flow as idle.
                if (nextworkitem!=null && nextworkitem.IsCancelled)
                {
                    nextworkitem = null;
                }

                return (WI)nextworkitem;
            }
            catch (Exception)
            {
                // A failure in a successor lands here too, so the current item is marked failed
                // even after its PostExecute succeeded.
                if (workItem != null && workItem.State != WorkItemState.CompletedWithErrors)
	            {
                    workItem.State = WorkItemState.CompletedWithErrors;
	            }
                IsProcessing = false;
                throw ;
            }
            
        }

        protected virtual void ProcessResponse(WI workItem, RESType response)
        {
        }
    }
}
