/*
 * Checks document content and returns an Error for it.
 */
namespace Common.Infrastructure.Server.ProfileManagement
{
    using Common.Domain.Connection;

    public interface IDocumentContentValidator
    {
        Error TryGetError(string content);
    }
}
