/*
 * Adapts a plain Action to the listener interface; each OnUserTimeOffsetChanged call runs the
 * action once.
 */
using System;

namespace Common.Domain.User
{
    public class UserTimeOffsetChangedEventListener : IUserTimeOffsetChangedEventListener
    {
        private readonly Action _action;

        public UserTimeOffsetChangedEventListener(Action action)
        {
            _action = action;
        }

        public void OnUserTimeOffsetChanged()
        {
            _action();
        }
    }
}
