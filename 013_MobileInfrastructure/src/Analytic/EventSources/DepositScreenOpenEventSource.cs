/*
 * Relays a deposit-screen-opened signal: callers invoke Raise, which fires the parameterless
 * Raised event for the handlers subscribed to it.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Analytic.Events;

namespace Mobile.Infrastructure.Analytic.EventSources
{
  [Export(InstanceKind.Single, typeof(IDepositScreenOpenEventSource))]
  public class DepositScreenOpenEventSource : IDepositScreenOpenEventSource
  {
    public event Action Raised;

    public void Raise()
      => Raised.Raise();
  }
}
