/*
 * Callback contract that receives AppsFlyer parameters as a string-to-string dictionary.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic.AppsFlyer
{
  public interface IAppsFlyerParametersListener
  {
    void OnAppsFlyerParametersReceived(IDictionary<string, string> data);
  }
}
