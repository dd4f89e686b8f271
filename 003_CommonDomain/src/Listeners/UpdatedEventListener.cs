/*
 * Adapts a delegate to IUpdatedEventListener by invoking the stored action once per OnUpdated
 * call.
 */
using System;

namespace Common.Domain.Listeners
{
    public class UpdatedEventListener : IUpdatedEventListener
    {
        private readonly Action _action;

        public UpdatedEventListener(Action action)
        {
            _action = action;
        }

        public void OnUpdated()
        {
            _action();
        }
    }
}
