/*
 * Abstract base for composite controls. AddChild sets the child's ParentId to this control's
 * UniqueId, stores the child in Children, then notifies the provider if one is attached.
 */
using dorlaTor.API.Internals.ChartControls;
using System.Collections.Generic;

namespace dorlaTor.API;

public abstract class CustomControl : ControlBase
{
    protected void AddChild(ControlBase childControl)
    {
        childControl.ParentId = UniqueId;

        Children.Add(childControl);

        NotifyProvider?.NotifyChildAdded(this, childControl);
    }

    internal override void Accept(IChartControlVisitor visitor)
    {
        visitor.Visit(this);
    }

    internal IList<ControlBase> Children { get; } = new List<ControlBase>();
}
