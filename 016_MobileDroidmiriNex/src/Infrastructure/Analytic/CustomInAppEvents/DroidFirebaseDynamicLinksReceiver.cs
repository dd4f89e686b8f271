/*
 * Reads a Firebase dynamic link from the intent that started an activity and publishes it through
 * the Link property and the LinkReceived event. The static Initialize waits until the app's
 * Resolver is initialized, then on the main thread hands the intent to the registered receiver
 * instance. That instance asks Firebase for the link, and its success listener writes the result
 * back into Link.
 */
using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Gms.Tasks;
using Android.Runtime;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Firebase.DynamicLinks;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Infrastructure.Analytic.CustomInAppEvents;
using ObjectExtensions = Java.Lang.ObjectExtensions;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.CustomInAppEvents
{
  public class DroidFirebaseDynamicLinksReceiver : IFirebaseDynamicLinksReceiver
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DroidFirebaseDynamicLinksReceiver");

    /// <summary>
    /// Starts empty so that a lookup that finds no link, which the listener reports as an empty
    /// string, changes nothing and raises no event.
    /// </summary>
    private string _link = string.Empty;

    public string Link
    {
      get => _link;

      private set
      {
        // Repeating the current link is ignored, so LinkReceived is raised only when the value
        // actually changes.
        if (_link == value) return;

        _link = value;
        _logger.Info("Dynamic link received successfully: " + _link);
        LinkReceived.Raise();
      }
    }


    public event Action LinkReceived;


    public static void Initialize(Activity activity)
    {
      var activityIntent = activity.Intent;

      _logger.Info("Initialize with intent: " + activityIntent.FormatForLog());

      if (activityIntent == null)
      {
        return;
      }

      // The cast requires the registered IFirebaseDynamicLinksReceiver to be this class; it is the
      // only route to the private setter of Link.
      Resolver.Instance
              .ExecuteInMainThreadWhenInitialized(() => ((DroidFirebaseDynamicLinksReceiver) Resolver.Instance.Resolve<IFirebaseDynamicLinksReceiver>())
                                                    .InitializeInstance(activityIntent), CancellationToken.None);
    }

    private void InitializeInstance(Intent activityIntent)
    {
      _logger.Info("Add FirebaseDynamicLinksSuccessListener");

      FirebaseDynamicLinks.Instance.GetDynamicLink(activityIntent).AddOnSuccessListener(new FirebaseDynamicLinksSuccessListener(link => Link = link));
    }
  }

  public class FirebaseDynamicLinksSuccessListener : Java.Lang.Object, IOnSuccessListener
  {
    private readonly Action<string> _onSuccessHandler;
    public FirebaseDynamicLinksSuccessListener([NotNull] Action<string> onSuccessHandler) => _onSuccessHandler = onSuccessHandler;

    public void OnSuccess(Java.Lang.Object result)
    {
      // A null result, a result of another type or a missing link all become an empty string, so
      // the handler is always given a non-null value.
      var deepLink = (result as PendingDynamicLinkData)?.Link?.ToString() ?? string.Empty;
      _onSuccessHandler.Invoke(deepLink);
    }
  }
}
