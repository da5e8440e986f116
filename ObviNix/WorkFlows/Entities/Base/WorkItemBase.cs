namespace ObviNix.WorkFlows.Entities.Base
{
    using ObviNix.WorkFlows.Entities;
    using ObviNix.WorkFlows.Interfaces.Base;
    using System;
    /// <summary>
    /// Basic class that implements <see cref="IWorkItem" />.
    ///<para>In this class you can:</para> 
    ///<para>-Implement only the execution method (<see cref="Execute()"/>)</para>
    ///<para>-Implement the pre and post execution methods if needed (<see cref="PreExecute()" />).</para>
    ///<para>-Set a pre-setted number of item that the actual work item needs, before run.</para>
    ///<para>-Stablish a list of options to continue the execution of work items.</para>
    /// </summary>
    public abstract class WorkItemBase : IWorkItem
    {
        private string workItemType;

        private IDataWorkItem data;

        private IWorkItem previousWorkItem;

        private WorkItemState state;


        public abstract int Key { get; }



        /// <summary>
        /// False by default, so the workflow skips GetRequiredWorkItem.
        /// </summary>
        public virtual bool ShouldCheckRequiredWorkItems
        {
            get
            {
                return false;
            }
        }

        public virtual bool ShouldClearCompletedWorkItems
        {
            get
            {
                return false;
            }
        }


        public bool HasErrors
        {
            get
            {
                return this.State == WorkItemState.CompletedWithErrors;
            }
        }
        public bool IsCancelled
        {
            get
            {
                return this.State == WorkItemState.Cancelled;
            }
        }

        public bool IsCompleted
        {
            get
            {
                // Cancelled counts as completed, so cancelled items are cleared and not cancelled
                // again.
                return this.State == WorkItemState.CompletedSuccessfully || this.State == WorkItemState.CompletedWithErrors || this.State == WorkItemState.Cancelled;
            }
        }

        public WorkItemState State
        {
            get
            {
                return this.state;
            }

            set
            {
                this.state = value;


            }
        }


        public IDataWorkItem Data
        {
            get
            {
                return this.data;
            }

            set { this.data = value; }
        }

        /// <summary>
        /// Never assigned here, so it stays null.
        /// </summary>
        public string WorkItemType
        {
            get { return this.workItemType; }
        }

        public event EventHandler PostExecuteSuccessfullyHandler;

        public event EventHandler ExecuteHandler;

        public event EventHandler PostExecuteWithErrorsHandler;


        public virtual string StateName
        {
            get
            {
               return string.Empty;
            }
        }

        public IWorkItem PreviousWorkItem
        {
            get
            {
                return this.previousWorkItem;
            }

            set
            {
                this.previousWorkItem = value;
            }
        }

        

        public IWorkItem NextWorkItem
        {
            get;set;
        }

        /// <summary>
        /// Gets or sets the trigger work item. (Los elementos que se finalizan al recibir un ok)
        /// </summary>
        /// <value>
        /// The trigger work item.
        /// </value>
        public IWorkItem TriggerWorkItem
        {
            get;set;
        }

        /// <summary>
        /// Gets a value indicating whether this instance has previous work item.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has previous work item; otherwise, <c>false</c>.
        /// </value>
        public bool HasPreviousWorkItem
        {
            get
            {
                return this.PreviousWorkItem!=null;
            }
        }


        public IWorkFlow WorkFlowGeneric
        {
            get;set;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="WorkItemBase"/> class.
        /// <para>The State of the work item is set to <see cref="WorkItemState.ToProcess" /></para>
        /// </summary>
        public WorkItemBase()
        {
            // New items start as ToProcess, so ToProcessWorkItem and HasWorkToExecute see them.
            this.State = WorkItemState.ToProcess;
        }

        /// <summary>
        /// Method that is executed before executing the item. Empty by default and it does not have to be implemented if it will not be used.
        /// </summary>
        public virtual void PreExecute()
        {

        }

        /// <summary>
        /// Execute method that will change the state of the work item to Processing and send the warning <see cref="ExecuteHandler" />.
        /// </summary>
        public virtual void Execute()
        {
            // Raises ExecuteHandler after the state change, so listeners see Processing.
            this.State = WorkItemState.Processing;
            if (this.ExecuteHandler != null)
            {
                this.ExecuteHandler(this,new WorkItemEventArgs() {Item = this });
            }
        }

        /// <summary>
        /// Method that is executed after the Execute method is completed, it will also throw warnings if the item is completed without errors or with errors <see cref="PostExecuteSuccessfully" /> <see cref="PostExecuteWithErrors" />.
        /// </summary>
        public virtual void PostExecute()
        {
            // The state is set before the hook and event, so both see the final result.
            if (GetIsResponseSuccessful())
            {
                this.State = WorkItemState.CompletedSuccessfully;
                PostExecuteSuccessfully();
                if (this.PostExecuteSuccessfullyHandler != null)
                {
                    this.PostExecuteSuccessfullyHandler(this, new WorkItemEventArgs() { Item = this });
                    
                }
            }
            else
            {
                this.State = WorkItemState.CompletedWithErrors;
                PostExecuteWithErrors();
                if (this.PostExecuteWithErrorsHandler != null)
                {
                    this.PostExecuteWithErrorsHandler(this, new WorkItemEventArgs() { Item = this });

                }
            }

        }

        protected virtual void PostExecuteSuccessfully()
        {

        }

        protected virtual void PostExecuteWithErrors()
        {

        }

        protected abstract bool GetIsResponseSuccessful();

        /// <summary>
        /// Gets the next work item.
        /// </summary>
        /// <returns>
        /// Returns the next work item or null when no items left to process.
        /// </returns>
        public abstract IWorkItem GetNextWorkItem();

        /// <summary>
        /// Implement the method to get what the actual work item needs to continue.
        /// </summary>
        /// <returns></returns>
        public virtual IWorkItem GetRequiredWorkItem()
        {
            return null;
        }

        /// <summary>
        /// The item that should run after a required item finishes; this item by default.
        /// </summary>
        public virtual IWorkItem GetForTriggetWorkItem()
        {
            return (this);
        }
    }
}
