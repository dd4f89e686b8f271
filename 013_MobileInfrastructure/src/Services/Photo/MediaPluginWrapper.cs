/*
 * Adapts the Plugin.Media CrossMedia singleton to IPhotoPluginWrapper. Availability flags and
 * Initialize pass straight through. The take and pick methods return null when the plugin yields
 * no file and wrap a file in MediaFileWrapper otherwise. They turn MediaPermissionException into
 * PhotoPluginPermissionException, so callers depend on one permission exception type.
 */
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Mobile.Infrastructure.Services.Photo
{
    public class MediaPluginWrapper : IPhotoPluginWrapper
    {
        private const string StorageDirectoryOption = "Sample";

        /// <summary>
        /// Capture needs both a camera and plugin support for taking photos.
        /// </summary>
        public bool IsTakePhotoAvailable => Plugin.Media.CrossMedia.Current.IsCameraAvailable && Plugin.Media.CrossMedia.Current.IsTakePhotoSupported;

        public bool IsPickPhotoAvailable => Plugin.Media.CrossMedia.Current.IsPickPhotoSupported;

        public Task<bool> Initialize()
        {
            return Plugin.Media.CrossMedia.Current.Initialize();
        }

        public async Task<IPhotoFileWrapper> TakePhotoAsync()
        {
            try
            {
                var file = await Plugin.Media.CrossMedia.Current.TakePhotoAsync(
                    new StoreCameraMediaOptions
                    {
                        Directory = StorageDirectoryOption,
                        Name = $"{System.DateTime.Now:yyyy-MM-dd_hhmmss}.jpg",
                        ModalPresentationStyle = MediaPickerModalPresentationStyle.OverFullScreen
                    });

                return file == null ? null : new MediaFileWrapper(file);
            }
            catch (MediaPermissionException ex)
            {
                throw new PhotoPluginPermissionException(ex.Message);
            }
        }

        public async Task<IPhotoFileWrapper> PickPhotoAsync()
        {
            try
            {
                var file = await Plugin.Media.CrossMedia.Current.PickPhotoAsync(new PickMediaOptions
                {
                    SaveMetaData = false,
                    ModalPresentationStyle = MediaPickerModalPresentationStyle.OverFullScreen
                });

                return file == null ? null : new MediaFileWrapper(file);
            }
            catch (MediaPermissionException ex)
            {
                throw new PhotoPluginPermissionException(ex.Message);
            }
        }
    }
}
