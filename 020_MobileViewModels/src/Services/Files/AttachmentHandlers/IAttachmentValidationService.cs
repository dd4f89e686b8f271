/*
 * Asynchronously checks whether a file is acceptable as an attachment; the task's result is never
 * null.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Services.Files.AttachmentHandlers
{
    public interface IAttachmentValidationService
    {
        [ItemNotNull]
        Task<bool> Validate(IFile file);
    }
}
