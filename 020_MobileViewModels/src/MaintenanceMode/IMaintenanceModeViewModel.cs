/*
 * Maintenance screen state: hour, minute and second values and a message. It is disposable and
 * handles the back press in its own way.
 */
using System;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Navigation;
using MvvmCross.Core.ViewModels;

namespace Mobile.ViewModels.MaintenanceMode
{
    public interface IMaintenanceModeViewModel : IDisposable, ICustomBackPressedHandlerViewModel
    {
        int Hour { get; }

        int Minute { get; }

        int Second { get; }

        string MaintenanceMessage { get; }
    }
}
