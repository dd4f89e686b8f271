/*
 * View model collection that also lets callers add and remove single view models.
 */
using Common.Domain.Repositories.Collections;

namespace Common.ViewModels.Collections
{
    public interface IWritableViewModelCollection<TViewModel> : IViewModelCollection<TViewModel>
    {
        void Add(TViewModel viewModel);
        void Remove(TViewModel viewModel);
    }
}
