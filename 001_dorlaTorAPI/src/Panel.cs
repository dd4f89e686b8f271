/*
 * Abstract base for containers. It owns a Children list and a background color registered as a
 * control property with a null default. AddChild and RemoveChild update the child's ParentId and
 * the list, then notify the provider if one is set.
 */
using dorlaTor.API.Internals.ChartControls;
using System.Collections.Generic;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API;

public abstract class Panel : ControlBase
{
    private readonly ControlDependencyProperty<Color> _backgroundColorProperty;


    protected Panel()
    {
        _backgroundColorProperty = RegisterProperty<Color>(ControlProperty.BackgroundColor, null);
    }


    public Color BackgroundColor
    {
        get { return _backgroundColorProperty.Value; }
        set
        {
            // There is no equality check, so every assignment raises Modified, even for the same
            // color.
            _backgroundColorProperty.Value = value;
            RaiseModified();
        }
    }


    internal IList<ControlBase> Children { get; } = new List<ControlBase>();


    public void AddChild(ControlBase child)
    {
        child.ParentId = UniqueId;

        Children.Add(child);

        NotifyProvider?.NotifyChildAdded(this, child);
    }

    /// <summary>
    /// The ParentId reset and the notification run even if the child was not in Children.
    /// </summary>
    public void RemoveChild(ControlBase child)
    {
        Children.Remove(child);
        child.ParentId = null;

        NotifyProvider?.NotifyChildRemoved(child);
    }
}
