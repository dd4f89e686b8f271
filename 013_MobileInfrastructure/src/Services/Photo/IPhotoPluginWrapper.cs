/*
 * Wraps a photo plugin. It reports whether taking and picking photos are available, initializes
 * asynchronously, and takes or picks a photo as a file wrapper.
 */
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Services.Photo
{
    public interface IPhotoPluginWrapper
    {
        bool IsTakePhotoAvailable { get; }
        bool IsPickPhotoAvailable { get; }
        
        Task<bool> Initialize();
        Task<IPhotoFileWrapper> TakePhotoAsync();
        Task<IPhotoFileWrapper> PickPhotoAsync();
    }
}
