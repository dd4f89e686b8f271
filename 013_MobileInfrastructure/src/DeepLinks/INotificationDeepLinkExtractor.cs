/*
 * Extracts a deep link string from a required dictionary of notification parameters.
 */
using JetBrains.Annotations;
using System.Collections.Generic;

namespace Mobile.Infrastructure.DeepLinks
{
    public interface INotificationDeepLinkExtractor
    {
        string Extract([NotNull] IDictionary<string, string> parameters);
    }
}
