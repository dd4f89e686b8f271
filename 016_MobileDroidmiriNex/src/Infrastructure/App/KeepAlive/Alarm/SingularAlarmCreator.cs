/*
 * Schedules a one-shot alarm that broadcasts to AlarmReceiver after a given delay, measured on the
 * elapsed-realtime clock.
 */
using System;
using Android.App;
using Android.Content;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
  public class SingularAlarmCreator : ISingularAlarmCreator
  {
    private readonly AlarmManager _alarmManager;
    private readonly Context _context = Application.Context;
    private readonly PendingIntent _pendingIntent;


    public SingularAlarmCreator()
    {
      _alarmManager = (AlarmManager) _context.GetSystemService(Context.AlarmService);

      var alarmIntent = new Intent(_context, typeof(AlarmReceiver));
      // Request code 0 with UpdateCurrent reuses one PendingIntent, so each CreateAlarm replaces a
      // pending alarm instead of adding another.
      _pendingIntent = PendingIntent.GetBroadcast(_context, 0, alarmIntent, PendingIntentFlags.UpdateCurrent);
    }


    #region Implementation of ISingularAlarmCreator

    public void CreateAlarm(TimeSpan delay)
    {
      var delayMilliseconds = delay.TotalMilliseconds.TruncateToInt();

      // ElapsedRealtime alarms do not wake a sleeping device; a null alarm manager means no alarm
      // is set.
      _alarmManager?.Set(AlarmType.ElapsedRealtime, Android.OS.SystemClock.ElapsedRealtime() + delayMilliseconds, _pendingIntent);
    }

    #endregion
  }
}
