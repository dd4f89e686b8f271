/*
 * Contract that turns a Firebase dynamic link string into a string-to-object dictionary.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData
{
  public interface IFirebaseDynamicLinkParser
  {
    Dictionary<string, object> Parse(string link);
  }
}
