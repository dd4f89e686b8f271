/*
 * Closes the top view model, but only when its type matches the one the caller expects. The type
 * comparison is exact, so a derived type or a null top counts as a mismatch. A mismatch is
 * reported through the dev fail service and nothing is closed. On a match, the live top instance
 * is passed to the navigation service's Close.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Application;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.Single, typeof(ICloseTopViewModelService))]
    public class CloseTopViewModelService : ICloseTopViewModelService
    {
        private readonly IDevFailService _devFailService;
        private readonly INavigationService _navigationService;
        private readonly ITopViewModelService _topViewModelService;

        public CloseTopViewModelService(IDevFailService devFailService, ITopViewModelService topViewModelService, INavigationService navigationService)
        {
            _devFailService = devFailService;
            _topViewModelService = topViewModelService;
            _navigationService = navigationService;
        }

        public void CloseTopViewModel(Type topViewModelType)
        {
            // The caller states what it expects to be on top, so a stale call made after the
            // screen has already changed can't close an unrelated view model.
            if (_topViewModelService.ViewModelType != topViewModelType)
            {
                _devFailService.FailIfNeeded($"Cannot close top view model. Expected: {topViewModelType.Name}, actual: {_topViewModelService.ViewModelType?.Name}. Seems that invocator has memory leaks");
                return;
            }

            _navigationService.Close(_topViewModelService.ViewModelInstance.NotNull());
        }
    }
}
