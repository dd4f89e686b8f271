/*
 * Declares asynchronous requests for storage write and read permission, each returning a bool.
 */
using System.Threading.Tasks;

namespace Mobile.Domain.Services
{
    public interface IAppPermissionsService
    {
        Task<bool> RequestStorageWriteAsync();
        Task<bool> RequestStorageReadAsync();
    }
}
