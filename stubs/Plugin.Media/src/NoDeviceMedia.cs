// Part of the small stand-in for Xam.Plugin.Media written for this project (see README.md).
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    /// <summary>
    /// Media where there is no camera and no gallery: nothing is available and no file is given.
    /// </summary>
    internal sealed class NoDeviceMedia : IMedia
    {
        public bool IsCameraAvailable => false;

        public bool IsTakePhotoSupported => false;

        public bool IsPickPhotoSupported => false;

        public Task<bool> Initialize() => Task.FromResult(true);

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Task.FromResult<MediaFile>(null);

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => Task.FromResult<MediaFile>(null);
    }
}
