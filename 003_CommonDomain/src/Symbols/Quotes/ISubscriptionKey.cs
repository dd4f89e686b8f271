/*
 * Key for a subscription that gives a text form of itself for logging.
 */
namespace Common.Domain.Symbols.Quotes
{
    public interface ISubscriptionKey
    {
        string GetStringRepresentationForLogger();
    }
}
