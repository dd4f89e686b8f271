/*
 * Closes the top view model, identified by the type passed in.
 */
using System;

namespace Mobile.ViewModels.Navigation
{
    public interface ICloseTopViewModelService
    {
        void CloseTopViewModel(Type topViewModelType);
    }
}
