/*
 * Alarms live only in this process as delayed posts to the main looper, so the wakeup types wake
 * nothing and the exact, inexact and idle variants all behave alike, unlike Android's system alarm
 * service.
 */
using Android.OS;

namespace Android.App
{
    /// <summary>Sends a pending intent when its time comes, through the main looper (a set alarm replaces the earlier one for the same intent).</summary>
    public sealed class AlarmManager : Java.Lang.Object
    {
        private readonly Dictionary<PendingIntent, Action> _scheduled = new Dictionary<PendingIntent, Action>();

        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            Cancel(operation);
            var now = type == AlarmType.ElapsedRealtime || type == AlarmType.ElapsedRealtimeWakeup
                ? SystemClock.ElapsedRealtime()
                : DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            Action fire = null;
            fire = () =>
            {
                lock (_scheduled)
                {
                    if (!_scheduled.TryGetValue(operation, out var current) || current != fire)
                    {
                        return;
                    }

                    _scheduled.Remove(operation);
                }

                operation.Send();
            };
            lock (_scheduled)
            {
                _scheduled[operation] = fire;
            }

            new Handler(Looper.MainLooper).PostDelayed(fire, Math.Max(0, triggerAtMillis - now));
        }

        public void SetExact(AlarmType type, long triggerAtMillis, PendingIntent operation) => Set(type, triggerAtMillis, operation);

        public void SetAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation) => Set(type, triggerAtMillis, operation);

        public void SetExactAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation) => Set(type, triggerAtMillis, operation);

        public void Cancel(PendingIntent operation)
        {
            lock (_scheduled)
            {
                _scheduled.Remove(operation);
            }
        }
    }
}
