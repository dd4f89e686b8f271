/*
 * Displays a shade or a loader, each returning a progress item that controls it, and exposes their
 * visibility flags with change events.
 */
using System;

namespace Mobile.ViewModels.Services.Progress
{
    public interface IFullScreenProgressService
    {
        bool IsLoaderVisible { get; }

        bool IsShadeVisible { get; }

        event Action IsLoaderVisibleChanged;

        event Action IsShadeVisibleChanged;

        IProgressItem DisplayShade();

        IProgressItem DisplayLoader();
    }
}
