/*
 * Full-screen page contract that combines async initialization, validation and disposal, with an
 * IsInitialized flag callers can check.
 */
using System;
using Mobile.Domain.Async;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Main
{
    public interface IPageViewModel : IFullScreenViewModel, IAsyncInitialization, IViewModelWithValidation, IDisposable
    {
        bool IsInitialized { get; }
    }
}
