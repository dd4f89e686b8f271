using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Mobile.Domain.Async;
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Services.Files
{
    /// <summary>
    /// Initialise before reading the availability flags; each flag tells whether its source can be
    /// used on this device.
    /// </summary>
    public interface IPhotoService : IAsyncInitializationObject
    {
        bool IsTakePhotoAvailable { get; }
        
        bool IsPickPhotoAvailable { get; }

        /// <returns>Null, if user has canceled the operation</returns>
        [ItemCanBeNull]
        Task<IFile> TakePhotoAsync(IPublicCancellationToken publicCancellationToken);
        
        /// <returns>Null, if user has canceled the operation</returns>
        [ItemCanBeNull]
        Task<IFile> PickPhotoAsync(IPublicCancellationToken publicCancellationToken);
    }
}
