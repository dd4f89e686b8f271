/*
 * Wraps an Action as an ISecondPassedEventListener; each OnSecondPassed call runs the action once,
 * synchronously on the caller's thread.
 */
using System;

namespace Common.Domain.Time
{
    public class SecondPassedEventListener : ISecondPassedEventListener
    {
        private readonly Action _onSecondPassedAction;

        public SecondPassedEventListener(Action onSecondPassedAction)
        {
            _onSecondPassedAction = onSecondPassedAction;
        }

        public void OnSecondPassed()
        {
            _onSecondPassedAction.Invoke();
        }
    }
}
