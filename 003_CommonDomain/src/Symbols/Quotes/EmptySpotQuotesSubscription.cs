using Common.Domain.Promises;

namespace Common.Domain.Symbols.Quotes
{
  /// <summary>
  /// Handed out when nothing can be subscribed (for example while disconnected): its
  /// SubscribedEvent has already failed and unsubscribing does nothing.
  /// </summary>
  public sealed class EmptySpotQuotesSubscription : ISubscription
  {
    public static readonly EmptySpotQuotesSubscription Instance = new EmptySpotQuotesSubscription();

    private EmptySpotQuotesSubscription()
    {
    }

    public IPromise<PromiseResult> SubscribedEvent { get; } = new Promise<PromiseResult>(PromiseResult.Failure);

    public void Unsubscribe()
    {
    }
  }
}
