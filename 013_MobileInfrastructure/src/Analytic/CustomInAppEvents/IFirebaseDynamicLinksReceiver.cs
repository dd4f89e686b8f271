/*
 * Exposes a Link string and a LinkReceived event for Firebase dynamic links.
 */
using System;

namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
  public interface IFirebaseDynamicLinksReceiver
  {
    string Link { get; }

    event Action LinkReceived;
  }
}
