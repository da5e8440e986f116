/*
 * Runs work items as a synchronous chain: Execute registers an item, or first its prerequisite,
 * and ExecuteWork runs PreExecute, Execute and PostExecute, then recurses into the next item or,
 * at the chain's end, into the stored trigger item. Items holds every executed item and backs the
 * status properties, Cancel and ClearCompletedItems. Items added while MustNotifyEvents is true
 * have their events relayed through the workflow's own events, with the workflow as sender.
 * GetInitWorkItem supplies the starting item for InitExecute.
 */
namespace ObviNix.WorkFlows.Entities.Base
{
    using ObviNix.WorkFlows.Interfaces.Base;
    using System.Collections.Generic;
    using System.Linq;
    using System;

    /// <summary>
    /// Creates a new instance of WorkFlowGeneric specifying the items of specific type.
    /// </summary>
    /// <typeparam name="WI">Specific type of item that will use the workflow.</typeparam>
    public class WorkFlowGeneric<WI> : IWorkFlow where WI : IWorkItem
    {
        private List<WI> items;

        public List<WI> Items
        {
            get
            {
                // Created on first read, so Items never returns null and every view below can
                // query it directly.
                if (items==null)
                {
                    items = new List<WI>();
                }
                return items;
            }
        }

        public event EventHandler WorkItemExecuteHandler;

        public event EventHandler WorkItemPostExecuteSuccessfully;

        public event EventHandler WorkItemOnPostExecuteWithErrors;

        public virtual bool IsProcessing
        {
            get
            {
                return Items.Any(i => i.State == WorkItemState.Processing);
            }
            set
            {
                
            }
        }

        public bool HasWorkToExecute
        {
            get
            {
                return Items.Any(i => i.State == WorkItemState.ToProcess);
            }
        }

        public bool IsCompleted
        {
            get
            {
                // All on an empty list returns true, so a workflow with no items reports itself as
                // completed.
                return Items.All(i => i.IsCompleted);
            }
        }

        public WI ProcessingWorkItem
        {
            get
            {
                // First match in insertion order, or default(WI) when no item matches;
                // ToProcessWorkItem works the same way.
                return this.Items.FirstOrDefault(i => i.State == WorkItemState.Processing);
            }
        }


        public WI ToProcessWorkItem
        {
            get
            {
                return this.Items.FirstOrDefault(i => i.State == WorkItemState.ToProcess);
            }
        }

        /// <summary>
        /// Checked when an item is added and again in each relay handler, so turning it off
        /// silences relays, but turning it on later does not wire items that were already added.
        /// </summary>
        public virtual bool MustNotifyEvents
        {
            get;
            set;
        }

        /// <summary>
        /// Executes the specified items.
        /// </summary>
        /// <param name="itemList">The items.</param>
        public virtual void Execute(List<WI> itemList)
        {
            foreach (var item in itemList)
            {
                this.Execute(item);
            }
        }

        public virtual void InitExecute()
        {
            #region Validate If it's processing
            // For a reference WI, the default GetInitWorkItem yields null, so nothing starts
            // unless a subclass overrides it.
            if (!this.IsProcessing)
            {
                var initWorkItem = GetInitWorkItem();
                if (initWorkItem!=null)
                {
                    this.Execute(initWorkItem);
                }
            }
            #endregion
        }


        /// <summary>
        /// Executes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public virtual void Execute(WI item)
        {
            // Set first so the item can reach this workflow while it resolves its prerequisite.
            item.WorkFlowGeneric = this;
            if (item.ShouldCheckRequiredWorkItems)
            {
                // Example: B requires A. A gets its trigger from B.GetForTriggetWorkItem (B itself
                // in WorkItemBase), A is added and run, and when A's chain ends ExecuteWork
                // executes B, which is only added to Items then. The cast throws if A is not a WI.
                var requiredWorkItem = item.GetRequiredWorkItem();
                if (requiredWorkItem != null)
                {
                    this.SetTriggerWorkItem(requiredWorkItem, item.GetForTriggetWorkItem());
                    requiredWorkItem.WorkFlowGeneric = this;
                    this.AddItem((WI)requiredWorkItem);
                    this.ExecuteWork((WI)requiredWorkItem);
                }
                else
                {
                    this.AddItem(item);
                    this.ExecuteWork(item);
                }
            }
            else
            {
                this.AddItem(item);
                this.ExecuteWork(item);
            } 
        }

        /// <summary>
        /// Cancels this instance.
        /// </summary>
        public virtual void Cancel()
        {
            // Waiting and processing items alike become Cancelled, while completed items keep
            // their state.
            var affectedItems = this.Items.Where(e => !e.IsCompleted);
            foreach (var wItem in affectedItems)
            {
                wItem.State = WorkItemState.Cancelled;
            }
        }

        public virtual void ClearCompletedItems(WI currentWorkItem)
        {
            #region Clear Items
            // Removal waits until no item is processing; completed covers successful, failed and
            // cancelled items.
            if (!IsProcessing)
            {
                Items.RemoveAll(e => e.IsCompleted);
            } 
            #endregion
        }


        public virtual void AddItem(WI item)
        {
            this.Items.Add(item);
            if (MustNotifyEvents)
            {
                item.ExecuteHandler += Item_ExecuteHandler;
                item.PostExecuteSuccessfullyHandler += WorkItem_PostExecuteSuccessfullyHandler;
                item.PostExecuteWithErrorsHandler += WorkItem_PostExecuteWithErrorsHandler;
            }
        }


        protected virtual void SetTriggerWorkItem(IWorkItem itemToSet, IWorkItem triggerWorkItem)
        {
            itemToSet.TriggerWorkItem = triggerWorkItem;
        }

        #region Handlers
        private void Item_ExecuteHandler(object sender, EventArgs e)
        {
            if (this.WorkItemExecuteHandler != null && MustNotifyEvents)
            {
                // Assumes items raise their events with WorkItemEventArgs, as WorkItemBase does;
                // any other EventArgs type throws InvalidCastException.
                var itemArgs = (WorkItemEventArgs)e;
                this.WorkItemExecuteHandler(this, itemArgs);
            }
        }


        void WorkItem_PostExecuteSuccessfullyHandler(object sender, EventArgs e)
        {

            if (this.WorkItemPostExecuteSuccessfully != null && MustNotifyEvents)
            {
                var itemArgs = (WorkItemEventArgs)e; // best practice , define event arg in the parameter declaration
                this.WorkItemPostExecuteSuccessfully(this, itemArgs);

            }

        }

        void WorkItem_PostExecuteWithErrorsHandler(object sender, EventArgs e)
        {
            if (this.WorkItemOnPostExecuteWithErrors != null && MustNotifyEvents)
            {
                var itemArgs = (WorkItemEventArgs)e; // best practice , define event arg in the parameter declaration
                this.WorkItemOnPostExecuteWithErrors(this, itemArgs);
   
            }
        } 
        #endregion


        protected virtual void ExecuteWork(WI item)
        {
            // PostExecute runs before GetNextWorkItem, so the successor is always chosen from an
            // item that has already completed.
            item.PreExecute();
            item.Execute();
            item.PostExecute();
            var nextWorkItem = (WI)item.GetNextWorkItem();
            if (nextWorkItem != null)
            {
                // The trigger is handed down unchanged so it runs once the last link ends; each
                // hop deepens the call stack through Execute.
                this.SetTriggerWorkItem(nextWorkItem, item.TriggerWorkItem);
                nextWorkItem.PreviousWorkItem = item;
                item.NextWorkItem = nextWorkItem;
                this.Execute(nextWorkItem);
            }
            else
            {

                if (item.TriggerWorkItem != null)
                {
                    // End of chain: the trigger runs next, with this item recorded as its
                    // predecessor.
                    nextWorkItem = (WI)item.TriggerWorkItem;
                    nextWorkItem.PreviousWorkItem = item;
                    item.NextWorkItem = nextWorkItem;
                    this.Execute(nextWorkItem);
                }
            }
        }


        protected virtual WI GetInitWorkItem()
        {
            return default(WI);
        }
    }
}
