/*
 * A detail row that holds only a title string.
 */
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Details
{
    public interface ITitleItemViewModel : IInfoItemViewModel
    {
        string Title { get; }
    }
}
