using System;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Controls.CheckBoxTree
{
    /// <summary>
    /// One row of a check-box tree; the owner disposes it with the tree.
    /// </summary>
    public interface ICheckBoxTreeItemViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
    }
}
