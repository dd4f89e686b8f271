/*
 * Generation counter for subscriptions: the current id starts at 0 and Increase advances it, while
 * -1 is kept as an id that is never current.
 */
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Quotes
{
  [Export(InstanceKind.PerDependency, typeof(ISubscriptionContextIdProvider))]
  public class SubscriptionContextIdProvider : ISubscriptionContextIdProvider
  {
    private int _currentContextId = 0;

    public int GetContextId()
    {
      return _currentContextId;
    }

    public int GetInvalidContextId()
    {
      return -1;
    }

    public void Increase()
    {
      // At int.MaxValue it wraps to 0 instead of overflowing, so the current id stays in
      // 0..MaxValue.
      if (_currentContextId == int.MaxValue)
      {
        _currentContextId = 0;
        return;
      }

      _currentContextId++;
    }
  }
}
