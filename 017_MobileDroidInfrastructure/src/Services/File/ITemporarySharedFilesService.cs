using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.Services.File
{
    public interface ITemporarySharedFilesService
    {
        /// <summary>
        /// Writes the data to a temporary file and returns a uri other apps can open.
        /// </summary>
        Task<string> CreateTemporaryFile(string fileName, byte[] data);
    }
}
