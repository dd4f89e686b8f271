/*
 * Raises an event that carries the Intent of each alarm.
 */
using System;

using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
	public interface IAlarmSource
	{
		event Action<Intent> Alarm;
	}
}
