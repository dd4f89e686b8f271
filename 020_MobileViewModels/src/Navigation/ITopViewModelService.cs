/*
 * Tracks the topmost view model by type and by instance, each with its own change event, plus a
 * second pair of the same that leaves out dialogs.
 */
using System;
using Mobile.ViewModels.Main;

namespace Mobile.ViewModels.Navigation
{
    public interface ITopViewModelService
    {
        Type ViewModelType { get; }

        INavigatableViewModel ViewModelInstance { get; }

        event Action ViewModelTypeChanged;

        event Action ViewModelInstanceChanged;
        
        Type ViewModelTypeExceptDialogs { get; }

        INavigatableViewModel ViewModelInstanceExceptDialogs { get; }

        event Action ViewModelTypeExceptDialogsChanged;

        event Action ViewModelInstanceExceptDialogsChanged;
    }
}
