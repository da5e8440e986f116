/*
 * Chooses both successor and prerequisite items through ExtensionPointEngine under the same
 * ExtensionPointKey, passing the current item along. Content is supplied only while the engine
 * reports none set, so the first call to reach it provides the content.
 */
namespace ObviNix.WorkFlows.Entities.Cases
{
    using ObviNix.ExtensionPoint;
    using ObviNix.WorkFlows.Entities.Base;
    using ObviNix.WorkFlows.Interfaces.Base;

    public abstract class WorkItemByExtensionPoint<D, WF> : WorkItemGeneric<D,WF> where D : IDataWorkItem, new() where WF : class, IWorkFlow
    {

        /// <summary>
        /// Gets the extension point key.
        /// </summary>
        protected abstract string ExtensionPointKey { get; }



        public override IWorkItem GetNextWorkItem()
        {
            if (!ExtensionPointEngine.IsExtensionPointContentSetted)
            {
                ExtensionPointEngine.SetExtensionPointContent(this.ExtensionPointContent);
            }
            return ExtensionPointEngine.Resolve<IWorkItem>(this.ExtensionPointKey, this, couldBeNullInstance: true);

        }
        

        public override IWorkItem GetRequiredWorkItem()
        {
            if (!ExtensionPointEngine.IsExtensionPointContentSetted)
            {
                ExtensionPointEngine.SetExtensionPointContent(this.ExtensionPointContent);
            }
            var nextItem = ExtensionPointEngine.Resolve<IWorkItem>(this.ExtensionPointKey, this, couldBeNullInstance: true);
            // Discarded when it resolves to this item's own runtime type, so such a key yields no
            // prerequisite and Execute runs the item itself.
            if (nextItem!=null && nextItem.GetType() == this.GetType())
	         {
                nextItem = null;
            }
            return (nextItem);
        }
        protected virtual string ExtensionPointContent { get { return null; } }
    }
}
