using System.Threading.Tasks;
using JetBrains.Annotations;
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Services.Files
{
    /// <summary>
    /// Lets the user pick a file from storage.
    /// </summary>
    public interface IPickFileService
    {
        /// <returns>Null, if user has canceled the operation</returns>
        [ItemCanBeNull]
        Task<IFile> PickFileAsync();
    }
}
