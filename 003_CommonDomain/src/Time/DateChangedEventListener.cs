/*
 * Adapts a delegate to IDateChangedEventListener, running it synchronously each time OnDateChanged
 * is called.
 */
using System;

namespace Common.Domain.Time
{
    public class DateChangedEventListener : IDateChangedEventListener
    {
        private readonly Action _onDateChanged;

        public DateChangedEventListener(Action onDateChanged)
        {
            _onDateChanged = onDateChanged;
        }

        public void OnDateChanged()
        {
            // A null action passed to the constructor makes this call throw
            // NullReferenceException.
            _onDateChanged.Invoke();
        }
    }
}
