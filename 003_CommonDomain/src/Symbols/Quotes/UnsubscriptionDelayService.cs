/*
 * Fixed five-second delay that UnsubscribeTimer passes to each timer it creates.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.Quotes
{
  [Export(InstanceKind.Single, typeof(IUnsubscriptionDelayService))]
  public class UnsubscriptionDelayService : IUnsubscriptionDelayService
  {
    public TimeSpan Delay => 5.Seconds();
  }
}
