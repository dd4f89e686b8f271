/*
 * Periodically wakes the app with one-shot alarms and restarts a do-nothing Android service,
 * adapting the alarm period to how long the previous process stayed alive. Start and last-alive
 * times and the current period are stored in shared preferences. At construction, the gap between
 * the previous run's start and alive times decides whether the stored period is doubled, up to 30
 * minutes. Each alarm runs OnPing, which schedules the next alarm, restarts the service at most
 * every 15 minutes and records the alive time. The first activation restores the default period.
 */
using System;
using Android.App;
using Android.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;
using Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive
{
  public class KeepAliveService
  {
    private const string PreferencesSectionName = "KEEP_ALIVE_SERVICE";
    private const string CurrentPingPeriodPreferenceName = "current_ping_period";
    private const string LastStartTimePreferenceName = "last_start_time";
    private const string LastAliveTimePreferenceName = "last_alive_time";

    private readonly IAliveApplicationState _aliveApplicationState;
    private readonly Intent _keepAliveServiceIntent = new Intent(Application.Context, typeof(KeepAliveAndroidService));
    private readonly ISharedPreferences _preferences;
    private readonly ISharedPreferencesEditor _preferencesEditor;
    private readonly ISingularAlarmCreator _singularAlarmCreator;

    /// <summary>
    /// Starting period, and the value restored on activation; a stored period overrides it when
    /// loaded.
    /// </summary>
    private readonly TimeSpan _defaultKeepAlivePeriod = MobileBuildConfiguration.Instance.DefaultKeepAlivePeriod;
    /// <summary>
    /// Upper limit for doubling and also the cut-off: once the period reaches it, no further alarms
    /// are scheduled.
    /// </summary>
    private readonly TimeSpan _maxPingPeriod = 30.Minutes();
    /// <summary>
    /// If the previous run stayed alive for less than this, the period doubles at the next start.
    /// </summary>
    private readonly TimeSpan _minAlivePeriod = 10.Minutes();
    private readonly TimeSpan _serviceRestartPeriod = 15.Minute();
    private TimeSpan _currentPingPeriod;
    /// <summary>
    /// MinValue makes the first ping of each instance restart the service.
    /// </summary>
    private DateTime _serviceStartTime = DateTime.MinValue;

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("KeepAliveService");


    public KeepAliveService(IAlarmSource alarmSource, ISingularAlarmCreator singularAlarmCreator, IAliveApplicationState aliveApplicationState)
    {
      _singularAlarmCreator = singularAlarmCreator;
      _aliveApplicationState = aliveApplicationState;
      _preferences = Application.Context.GetSharedPreferences(PreferencesSectionName, FileCreationMode.Private);
      // When preferences are null the editor is null too; reads then return null and writes are
      // skipped.
      _preferencesEditor = _preferences?.Edit();

      alarmSource.Alarm += OnAlarm;
      _aliveApplicationState.Activated += AliveApplicationStateOnActivated;

      // Order matters: the adjustment must read the previous run's times before OnPing and
      // UpdateLastStartTime overwrite them with values from this run.
      LoadCurrentPingPeriod();
      AdjustCurrentPingPeriodIfNeeded();
      OnPing();
      UpdateLastStartTime();
    }


    #region Properties

    private TimeSpan CurrentPingPeriod
    {
      get => _currentPingPeriod;

      set
      {
        // Writes only on change, so restoring the default while already at the default causes no
        // disk write.
        if (_currentPingPeriod == value) return;

        _currentPingPeriod = value;

        SaveCurrentPingPeriod();
      }
    }

    #endregion


    #region Methods

    private TimeSpan? GetPreference(string preferenceName, TimeSpan defaultValue)
    {
      if (_preferences == null) return null;

      // Values are stored as tick counts in a long, and the default is used when the key is
      // missing.
      return TimeSpan.FromTicks(_preferences.GetLong(preferenceName, defaultValue.Ticks));
    }

    private DateTime? GetPreference(string preferenceName, DateTime defaultValue)
    {
      if (_preferences == null) return null;

      // Ticks are read back as UTC, matching the DateTime.UtcNow values written.
      return new DateTime(_preferences.GetLong(preferenceName, defaultValue.Ticks), DateTimeKind.Utc);
    }


    private void PutPreference(string preferenceName, TimeSpan value)
    {
      if (_preferencesEditor == null) return;

      _preferencesEditor.PutLong(preferenceName, value.Ticks);
      // Commit writes synchronously, so the value is stored before the method returns.
      _preferencesEditor.Commit();
    }

    private void PutPreference(string preferenceName, DateTime value)
    {
      if (_preferencesEditor == null) return;

      _preferencesEditor.PutLong(preferenceName, value.Ticks);
      _preferencesEditor.Commit();
    }


    private void LoadCurrentPingPeriod()
    {
      // Sets the field directly instead of the property, so loading never writes the value back.
      _currentPingPeriod = GetPreference(CurrentPingPeriodPreferenceName, _defaultKeepAlivePeriod) ?? _defaultKeepAlivePeriod;

      _logger.Info($"LoadCurrentPingPeriod: {_currentPingPeriod}");
    }

    private void SaveCurrentPingPeriod()
    {
      PutPreference(CurrentPingPeriodPreferenceName, _currentPingPeriod);

      _logger.Info($"SaveCurrentPingPeriod: {_currentPingPeriod}");
    }


    private void UpdateLastStartTime()
    {
      PutPreference(LastStartTimePreferenceName, DateTime.UtcNow);
    }

    private void UpdateLastAliveTime()
    {
      PutPreference(LastAliveTimePreferenceName, DateTime.UtcNow);
    }


    private void AliveApplicationStateOnActivated()
    {
      // Unsubscribes on the first activation, so the default is restored only once per instance.
      _aliveApplicationState.Activated -= AliveApplicationStateOnActivated;

      RestoreDefaultPingPeriod();

      UpdateLastAliveTime();
    }


    private void RestoreDefaultPingPeriod()
    {
      _logger.Info(nameof(RestoreDefaultPingPeriod));

      CurrentPingPeriod = _defaultKeepAlivePeriod;
    }

    private void AdjustCurrentPingPeriodIfNeeded()
    {
      var lastStartTime = GetPreference(LastStartTimePreferenceName, UnixTimeFormatHelper.Min);
      var lastAliveTime = GetPreference(LastAliveTimePreferenceName, UnixTimeFormatHelper.Max);
      // If either time is null the difference is null, the comparison below is false and the
      // period stays unchanged.
      var lastAlivePeriod = lastAliveTime - lastStartTime;

      _logger.Info($"lastAlivePeriod: {lastAlivePeriod}");

      // Example with an 8-minute period: successive short runs give 16, then 32, which is capped
      // to 30, and at 30 minutes alarms stop.
      if (lastAlivePeriod < _minAlivePeriod)
      {
        var currentPingPeriod = CurrentPingPeriod;
        var newDelay = currentPingPeriod.Multiply(2);
        if (newDelay > _maxPingPeriod) newDelay = _maxPingPeriod;

        CurrentPingPeriod = newDelay;
      }
    }

    private void RestartServiceIfNeeded()
    {
      // Example with pings at 0, 8 and 16 minutes: the service restarts at 0 and 16, and the
      // 8-minute ping is skipped.
      if (DateTime.UtcNow - _serviceStartTime < _serviceRestartPeriod) return;

      Application.Context.StopService(_keepAliveServiceIntent);
      Application.Context.StartService(_keepAliveServiceIntent);

      _serviceStartTime = DateTime.UtcNow;
    }


    private void OnAlarm(Intent intent)
    {
      OnPing();
    }

    private void OnPing()
    {
      // Alarms are one-shot, so each ping has to schedule the next one to keep the chain going.
      ScheduleNextAlarmIfNeeded();
      RestartServiceIfNeeded();
      UpdateLastAliveTime();
    }

    private void ScheduleNextAlarmIfNeeded()
    {
      // At 30 minutes or more the chain ends, because after construction OnPing runs only from an
      // alarm.
      if (_currentPingPeriod >= _maxPingPeriod) return;

      _singularAlarmCreator.CreateAlarm(_currentPingPeriod);

      _logger.Info($"ScheduleNextAlarm in {_currentPingPeriod}");
    }

    #endregion
  }
}
