/*
 * Holds the shared public token that is never canceled, for callers that need no cancellation.
 */
namespace Core.Framework.Extension.Cancellation
{
    public static class PublicCancellationToken
    {
        public static readonly IPublicCancellationToken None = new NoneCancellationToken();
    }
}
