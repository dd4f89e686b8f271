/*
 * Reports changes in a tree of chart controls. Each Notify method has a matching event: child
 * added (parent and new child), modified and child removed.
 */
using System;

namespace dorlaTor.API.Internals.ChartControls
{
    internal interface IChartControlNotifyProvider
    {
        void NotifyChildAdded(ControlBase parent, ControlBase addedChild);

        void NotifyModified(ControlBase modifiedControl);

        void NotifyChildRemoved(ControlBase removedChildControl);

        event Action<ControlBase, ControlBase> ChildAdded;

        event Action<ControlBase> Modified;

        event Action<ControlBase> ChildRemoved;
    }
}
