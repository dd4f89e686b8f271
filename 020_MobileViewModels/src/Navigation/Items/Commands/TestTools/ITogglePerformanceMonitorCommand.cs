/*
 * Marker interface that the performance monitor toggle is exported under and the menu factory
 * creates.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items.Commands.TestTools
{
    public interface ITogglePerformanceMonitorCommand : IMobileCommand
    {
    }
}
