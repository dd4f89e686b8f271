/*
 * Fires one delayed notification for one item. The constructor builds a main-thread timer with the
 * delay from the delay service. On the tick, Tick is raised with the item and the timer is then
 * detached and disposed, so it fires only once. The singleton factory builds one timer per item.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Domain.Symbols.Quotes
{
  public class UnsubscribeTimer<T> : IUnsubscribeTimer<T>
  {
    private readonly T _symbol;
    private readonly IPowerConsumingMainThreadTimer _timer;

    public event Action<T> Tick;

    public UnsubscribeTimer(T symbol, IPowerConsumingMainThreadTimerFactory timerFactory, IUnsubscriptionDelayService unsubscriptionDelayService)
    {
      _symbol = symbol;
      _timer = timerFactory.Create(OnTick, unsubscriptionDelayService.Delay);
    }

    private void OnTick()
    {
      Tick.Raise(_symbol);
      // Stopping comes after raising, so Tick handlers run before the timer is disposed.
      Stop();
    }

    public void Stop()
    {
      // _timer is set only in the constructor, so this check matters only if the timer factory
      // returned null.
      if (_timer == null)
        return;

      _timer.Tick -= OnTick;
      _timer?.Dispose();
    }
  }

  [Export(InstanceKind.Single, typeof(IUnsubscribeTimerFactory))]
  public class UnsubscribeTimerFactory : IUnsubscribeTimerFactory
  {
    private readonly IUnsubscriptionDelayService _delayService;
    private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;

    public UnsubscribeTimerFactory(IPowerConsumingMainThreadTimerFactory timerFactory, IUnsubscriptionDelayService delayService)
    {
      _timerFactory = timerFactory;
      _delayService = delayService;
    }

    public IUnsubscribeTimer<T> Create<T>(T symbol)
    {
      return new UnsubscribeTimer<T>(symbol, _timerFactory, _delayService);
    }
  }
}
