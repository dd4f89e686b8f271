/*
 * An empty interface without IDisposable, unlike the per dependency variant beside it.
 */
namespace Mobile.ViewModels.Symbols
{
    public interface ISpotQuotesAutoSubscriberPerLifetimeScope
    {
    }
}
