/*
 * Provides the current context id and an invalid context id value, and can increase the id.
 */
namespace Common.Domain.Symbols.Quotes
{
    public interface ISubscriptionContextIdProvider
    {
        int GetContextId();
        int GetInvalidContextId();
        void Increase();
    }
}
