/*
 * Implements IPhotoPluginWrapper over Xamarin.Essentials MediaPicker, which needs no setup, so
 * Initialize returns a completed true. Picking is always reported available, and capture follows
 * MediaPicker.IsCaptureSupported. PermissionException is rethrown as
 * PhotoPluginPermissionException, matching what the Plugin.Media wrapper does.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services.Photo
{
    public class XamarinEssentialsMediaPickerWrapper : IPhotoPluginWrapper
    {
        public bool IsTakePhotoAvailable => MediaPicker.IsCaptureSupported;

        public bool IsPickPhotoAvailable => true;

        public Task<bool> Initialize()
        {
            return Task.FromResult(true);
        }

        public async Task<IPhotoFileWrapper> TakePhotoAsync()
        {
            try
            {
                var file = await MediaPicker.CapturePhotoAsync();
                // A null result gives null instead of a wrapper, as in the pick path below.
                return file == null ? null : new FileResultWrapper(file);
            }
            catch (PermissionException ex)
            {
                throw new PhotoPluginPermissionException(ex.Message);
            }
        }

        public async Task<IPhotoFileWrapper> PickPhotoAsync()
        {
            try
            {
                var file = await MediaPicker.PickPhotoAsync();
                return file == null ? null : new FileResultWrapper(file);
            }
            catch (PermissionException ex)
            {
                throw new PhotoPluginPermissionException(ex.Message);
            }
        }
    }
}
