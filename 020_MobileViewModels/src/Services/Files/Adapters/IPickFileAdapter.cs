/*
 * Adds no members to IFileAdapter; it only names a separate adapter type.
 */
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Services.Files.Adapters
{
    public interface IPickFileAdapter : IFileAdapter
    {
    }
}
