/*
 * Creates a single alarm that fires after the given delay.
 */
using System;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
	public interface ISingularAlarmCreator
	{
		void CreateAlarm(TimeSpan delay);
	}
}
