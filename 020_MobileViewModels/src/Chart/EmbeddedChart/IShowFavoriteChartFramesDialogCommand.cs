/*
 * Types the favorite chart frames dialog command as a navigation command, adding no members.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.EmbeddedChart
{
    public interface IShowFavoriteChartFramesDialogCommand : INavigationCommand
    {
    }
}
