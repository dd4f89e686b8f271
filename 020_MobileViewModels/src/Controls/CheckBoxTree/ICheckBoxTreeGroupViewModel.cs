/*
 * A titled group of check-box tree items kept in a UI-thread collection, with its own checked
 * state, an updating flag and a toggle command.
 */
using System;

using Common.ViewModels.Threading;

using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Controls.CheckBoxTree
{
    public interface ICheckBoxTreeGroupViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        string Title { get; }

        bool IsUpdating { get; }

        UIThreadCollection<ICheckBoxTreeItemViewModel> Items { get; }

        /// <summary>
        /// Nullable, so the group has a third state besides true and false.
        /// </summary>
        bool? IsChecked { get; }

        IMobileCommand ToggleIsCheckedCommand { get; }
    }
}
