/*
 * Starts the Branch attribution SDK for an activity, but only when the build selects Branch as its
 * attribution system; otherwise the call does nothing.
 */
using Android.App;
using BranchXamarinSDK;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application.Configuration;
using Mobile.Droid.miriNex.Infrastructure.Branch;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.Branch
{
  public static class DroidBranchService
  {
    public static void InitializeIfNeeded(Activity activity)
    {
      if (MobileBuildConfiguration.Instance.AttributionSystem != AttributionSystem.Branch) return;

      // Branch debug mode follows the same flag that shows test tools.
      BranchXamarinSDK.Branch.Debug = MobileBuildConfiguration.Instance.ShowTestTools;
      BranchAndroid.GetAutoInstance(ApplicationContext.Instance);
      BranchAndroid.Init(activity, MobileBuildConfiguration.Instance.BranchApiKey, new UIThreadBranchSessionListener());
      // Caps request retries of the Branch instance at 5.
      BranchXamarinSDK.Branch.GetInstance().SetMaxRetries(5);
    }
  }
}
