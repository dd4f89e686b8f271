/*
 * Event hub for failed media permission requests. Callers report a failed take-photo or pick-photo
 * request through the matching Raise method, and subscribers of the corresponding event are
 * notified.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Services.Files;

namespace Mobile.Infrastructure.Services.Photo
{
    [Export(InstanceKind.Single, typeof(IMediaPermissionRequestFailedEventSource))]
    public class MediaPermissionRequestFailedEventSource : IMediaPermissionRequestFailedEventSource
    {
        public void RaiseForTakePhoto()
        {
            TakePhotoPermissionRequestFailed.Raise();
        }

        public void RaiseForPickPhoto()
        {
            PickPhotoPermissionRequestFailed.Raise();
        }

        public event Action TakePhotoPermissionRequestFailed;
        public event Action PickPhotoPermissionRequestFailed;
    }
}
