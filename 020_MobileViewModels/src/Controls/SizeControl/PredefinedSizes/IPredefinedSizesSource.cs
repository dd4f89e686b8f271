/*
 * Per-dependency value source supplying a sequence of SizeControlItem, without further members.
 */
using Common.Domain.ValueSources;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.ViewModels.Controls.SizeControl.PredefinedSizes
{
    public interface IPredefinedSizesSource : IValueSourcePerDependency<IEnumerable<SizeControlItem>>
    {
    }
}
