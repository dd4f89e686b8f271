/*
 * Tracks whether the main activity is started and whether it is resumed, using UI-thread lifecycle
 * events and ignoring every other activity. Started and stopped drive IsActive, inherited from
 * ApplicationStateBase, while resumed and paused drive IsPaused. The two flags are independent, so
 * a started but paused main activity is both active and paused. Handlers are attached in the
 * constructor and detached in Dispose.
 */
using System;
using Android.App;
using Common.Infrastructure.Application;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.ActivityLifecycle;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle
{
  /// <inheritdoc cref="IMainActivityUIThreadApplicationState" />
  [UsedImplicitly]
  internal class MainActivityUIThreadApplicationState : ApplicationStateBase, IMainActivityUIThreadApplicationState
  {
    private readonly IActivitiesLifecycleUIThreadEventsSource _activitiesLifecycleUIThreadEventsSource;

    /// <summary>
    /// It subscribes through the UI-thread interface, so the flags change synchronously inside the
    /// Android callback.
    /// </summary>
    public MainActivityUIThreadApplicationState(IActivitiesLifecycleUIThreadEventsSource activitiesLifecycleUIThreadEventsSource)
    {
      _activitiesLifecycleUIThreadEventsSource = activitiesLifecycleUIThreadEventsSource;

      _activitiesLifecycleUIThreadEventsSource.ActivityStarted += OnActivityStarted;
      _activitiesLifecycleUIThreadEventsSource.ActivityStopped += OnActivityStopped;
      _activitiesLifecycleUIThreadEventsSource.ActivityPaused += OnActivityPaused;
      _activitiesLifecycleUIThreadEventsSource.ActivityResumed += OnActivityResumed;
    }

    #region Methods

    private void OnActivityResumed(Activity activity)
    {
      // Each handler asserts the UI thread, because the flags are written without any locking.
      ThreadAssert.IsUI();

      if (IsMainActivity(activity))
      {
        IsPaused = false;
      }
    }

    private void OnActivityPaused(Activity activity)
    {
      ThreadAssert.IsUI();

      if (IsMainActivity(activity))
      {
        IsPaused = true;
      }
    }

    private void OnActivityStopped(Activity activity)
    {
      ThreadAssert.IsUI();

      if (IsMainActivity(activity))
      {
        IsActive = false;
      }
    }

    private void OnActivityStarted(Activity activity)
    {
      ThreadAssert.IsUI();

      if (IsMainActivity(activity))
      {
        IsActive = true;
      }
    }

    /// <summary>
    /// Matches MainActivity and any subclass of it. The parameter is typed IDisposable, which
    /// Activity satisfies through Java.Lang.Object.
    /// </summary>
    private static bool IsMainActivity(IDisposable activity) => activity is MainActivity;

    public void Dispose()
    {
      _activitiesLifecycleUIThreadEventsSource.ActivityStarted -= OnActivityStarted;
      _activitiesLifecycleUIThreadEventsSource.ActivityStopped -= OnActivityStopped;
      _activitiesLifecycleUIThreadEventsSource.ActivityPaused -= OnActivityPaused;
      _activitiesLifecycleUIThreadEventsSource.ActivityResumed -= OnActivityResumed;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Starts as false, so IsPaused reports not paused before any resume or pause has been seen.
    /// </summary>
    public bool IsPaused { get; private set; }

    #endregion
  }
}
