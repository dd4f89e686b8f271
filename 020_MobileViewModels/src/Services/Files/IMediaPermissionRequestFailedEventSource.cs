/*
 * Lets callers report failed photo permission requests, separately for taking and for picking
 * photos, and exposes one event for each case.
 */
using System;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services.Files
{
    public interface IMediaPermissionRequestFailedEventSource
    {
        void RaiseForTakePhoto();

        void RaiseForPickPhoto();

        [UsedImplicitly]
        event Action TakePhotoPermissionRequestFailed;

        [UsedImplicitly]
        event Action PickPhotoPermissionRequestFailed;
    }
}
