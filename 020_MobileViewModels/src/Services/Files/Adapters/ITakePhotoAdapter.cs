/*
 * Another IFileAdapter with no extra members, set apart from the others only by type.
 */
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Services.Files.Adapters
{
    public interface ITakePhotoAdapter : IFileAdapter
    {
    }
}
