/*
 * Passes alarm intents handed to Handle unchanged to the subscribers of the Alarm event.
 */
using System;
using Android.Content;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
  public class AlarmEventSource : IAlarmSource, IAlarmHandler
  {
    #region Implementation of IAlarmHandler

    public void Handle(Intent intent)
    {
      Alarm.Raise(intent);
    }

    #endregion


    #region Implementation of IAlarmSource

    public event Action<Intent> Alarm;

    #endregion
  }
}
