/*
 * Combines the Branch and AppsFlyer parameter listener contracts and adds a Received event that
 * carries campaign data as a string-to-object dictionary.
 */
using System;
using System.Collections.Generic;
using Mobile.Infrastructure.Analytic.AppsFlyer;
using Mobile.Infrastructure.Conversion;

namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData
{
  public interface IAttributionSystemsCampaignDataListener :
    IBranchParametersListener,
    IAppsFlyerParametersListener
  {
    event Action<Dictionary<string, object>> Received;
  }
}
