/*
 * Carries the new processing flag raised by WorkFlowProcessChange events.
 */
namespace ObviNix.WorkFlows.Entities.Cases
{
    using ObviNix.WorkFlows.Interfaces.Base;
    using System;

    public class WorkFlowEventArgs : EventArgs
    {
        public bool IsProcessing { get; set; }
   
    }
}
