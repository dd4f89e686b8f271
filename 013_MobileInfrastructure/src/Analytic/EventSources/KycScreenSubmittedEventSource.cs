/*
 * Relays a KYC-submitted signal: callers invoke Raise, which fires the Raised event that the
 * submitted-event analytics handler listens to.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Analytic.Events;

namespace Mobile.Infrastructure.Analytic.EventSources
{
  [Export(InstanceKind.Single, typeof(IKycScreenSubmittedEventSource))]
  public class KycScreenSubmittedEventSource : IKycScreenSubmittedEventSource
  {
    public event Action Raised;

    public void Raise()
      => Raised.Raise();
  }
}
