/*
 * Bridges Android activity lifecycle callbacks to two sets of C# events for the same six
 * transitions: created, destroyed, started, stopped, resumed and paused. The constructor registers
 * this instance with the application and Dispose unregisters it, so callbacks arrive for the
 * object's whole life until it is disposed. Each callback logs the activity type, raises the
 * UI-thread event synchronously, then awaits raising the matching main-thread event through the
 * dispatcher. Subscribers choose a set by the interface they subscribe through. Its explicit
 * events only forward add and remove to private backing events, so both interfaces share this one
 * object.
 */
using System;
using Android.App;
using Android.OS;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Extensions;
using Application = Android.App.Application;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle
{
  public class ActivitiesLifecycleEventsSource : Java.Lang.Object,
    Application.IActivityLifecycleCallbacks, IActivitiesLifecycleEventsSource, IActivitiesLifecycleUIThreadEventsSource
  {
    #region Fields

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ActivitiesLifecycleEventsSource));

    private readonly IDroidApplication _droidApplication;
    private readonly IMainThreadDispatcher _mainThreadDispatcher;

    #endregion

    /// <summary>
    /// Callbacks can arrive as soon as construction returns. Events that fire before anyone
    /// subscribes are not replayed, because the backing events are plain delegates.
    /// </summary>
    public ActivitiesLifecycleEventsSource(IDroidApplication droidApplication, IMainThreadDispatcher mainThreadDispatcher)
    {
      _droidApplication = droidApplication;
      _mainThreadDispatcher = mainThreadDispatcher;
      _droidApplication.RegisterActivityLifecycleCallbacks(this);
    }

    #region Events

    /// <summary>
    /// Subscriptions made through IActivitiesLifecycleEventsSource land in the *InMainThread
    /// backing events, so those handlers run through the dispatcher rather than inline in the
    /// callback.
    /// </summary>
    event Action<Activity> IActivitiesLifecycleEventsSource.ActivityCreated
    {
      add => ActivityCreatedInMainThread += value;
      remove => ActivityCreatedInMainThread -= value;
    }

    event Action<Activity> IActivitiesLifecycleEventsSource.ActivityDestroyed
    {
      add => ActivityDestroyedInMainThread += value;
      remove => ActivityDestroyedInMainThread -= value;
    }

    event Action<Activity> IActivitiesLifecycleEventsSource.ActivityStarted
    {
      add => ActivityStartedInMainThread += value;
      remove => ActivityStartedInMainThread -= value;
    }

    event Action<Activity> IActivitiesLifecycleEventsSource.ActivityStopped
    {
      add => ActivityStoppedInMainThread += value;
      remove => ActivityStoppedInMainThread -= value;
    }

    event Action<Activity> IActivitiesLifecycleEventsSource.ActivityResumed
    {
      add => ActivityResumedInMainThread += value;
      remove => ActivityResumedInMainThread -= value;
    }

    event Action<Activity> IActivitiesLifecycleEventsSource.ActivityPaused
    {
      add => ActivityPausedInMainThread += value;
      remove => ActivityPausedInMainThread -= value;
    }

    /// <summary>
    /// Subscriptions made through IActivitiesLifecycleUIThreadEventsSource land in the *InUiThread
    /// backing events, which are raised inline from the callback.
    /// </summary>
    event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityCreated
    {
      add => ActivityCreatedInUiThread += value;
      remove => ActivityCreatedInUiThread -= value;
    }

    event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityDestroyed
    {
      add => ActivityDestroyedInUiThread += value;
      remove => ActivityDestroyedInUiThread -= value;
    }

    event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityResumed
    {
      add => ActivityResumedInUiThread += value;
      remove => ActivityResumedInUiThread -= value;
    }

    event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityPaused
    {
      add => ActivityPausedInUiThread += value;
      remove => ActivityPausedInUiThread -= value;
    }

    event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityStarted
    {
      add => ActivityStartedInUiThread += value;
      remove => ActivityStartedInUiThread -= value;
    }

    event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityStopped
    {
      add => ActivityStoppedInUiThread += value;
      remove => ActivityStoppedInUiThread -= value;
    }

    #endregion

    // Activity
    public async void OnActivityCreated(Activity activity, Bundle? savedInstanceState)
    {
      // Unlike the other callbacks this one is public, so it can also be called directly. Every
      // callback keeps the same order: log, run the UI-thread handlers inline, then await the
      // main-thread handlers.
      _logger.Info($"ActivityCreated {activity.GetType().Name}");

      // UI-thread handlers run first and synchronously, so they see the activity before the
      // callback returns to Android. The main-thread raise after them may finish later.
      ActivityCreatedInUiThread?.Raise(activity);
      await ActivityCreatedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
    }

    /// <summary>
    /// As async void, the callback can return to Android at the first await that has not completed,
    /// so main-thread handlers may run after the activity has already moved to a later state.
    /// </summary>
    async void Application.IActivityLifecycleCallbacks.OnActivityDestroyed(Activity activity)
    {
      _logger.Info($"ActivityDestroyed {activity.GetType().Name}");

      ActivityDestroyedInUiThread?.Raise(activity);
      await ActivityDestroyedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
    }

    async void Application.IActivityLifecycleCallbacks.OnActivityPaused(Activity activity)
    {
      _logger.Info($"ActivityPaused {activity.GetType().Name}");

      ActivityPausedInUiThread?.Raise(activity);
      await ActivityPausedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
    }

    async void Application.IActivityLifecycleCallbacks.OnActivityResumed(Activity activity)
    {
      _logger.Info($"ActivityResumed {activity.GetType().Name}");

      ActivityResumedInUiThread?.Raise(activity);
      await ActivityResumedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
    }

    async void Application.IActivityLifecycleCallbacks.OnActivityStarted(Activity activity)
    {
      _logger.Info($"ActivityStarted {activity.GetType().Name}");

      ActivityStartedInUiThread?.Raise(activity);
      await ActivityStartedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
    }

    async void Application.IActivityLifecycleCallbacks.OnActivityStopped(Activity activity)
    {
      _logger.Info($"ActivityStopped {activity.GetType().Name}");

      ActivityStoppedInUiThread?.Raise(activity);
      await ActivityStoppedInMainThread.RaiseInMainThread(activity, _mainThreadDispatcher);
    }

    /// <summary>
    /// Neither interface has an event for saving instance state, so nothing is raised here.
    /// </summary>
    void Application.IActivityLifecycleCallbacks.OnActivitySaveInstanceState(Activity activity, Bundle outState)
    {
    }

    #region Events

    /// <summary>
    /// Backing events for IActivitiesLifecycleEventsSource. Each is null until its first subscriber
    /// is added.
    /// </summary>
    private event Action<Activity>? ActivityCreatedInMainThread;
    private event Action<Activity>? ActivityDestroyedInMainThread;
    private event Action<Activity>? ActivityStartedInMainThread;
    private event Action<Activity>? ActivityStoppedInMainThread;
    private event Action<Activity>? ActivityResumedInMainThread;
    private event Action<Activity>? ActivityPausedInMainThread;

    /// <summary>
    /// Backing events for IActivitiesLifecycleUIThreadEventsSource.
    /// </summary>
    private event Action<Activity>? ActivityCreatedInUiThread;
    private event Action<Activity>? ActivityDestroyedInUiThread;
    private event Action<Activity>? ActivityStartedInUiThread;
    private event Action<Activity>? ActivityStoppedInUiThread;
    private event Action<Activity>? ActivityResumedInUiThread;
    private event Action<Activity>? ActivityPausedInUiThread;

    #endregion

    /// <summary>
    /// Unregistering happens only on an explicit dispose, not on finalization. The base call then
    /// handles the Java peer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        _droidApplication.UnregisterActivityLifecycleCallbacks(this);
      }

      base.Dispose(disposing);
    }
  }
}
