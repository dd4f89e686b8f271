/*
 * Adapts a .NET Action to Choreographer.IFrameCallback; DoFrame ignores the frame time and just
 * invokes the action.
 */
using Android.Runtime;
using System;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public class RelayFrameCallback : Java.Lang.Object, Android.Views.Choreographer.IFrameCallback
    {
        private readonly Action _action;

        public RelayFrameCallback(Action action)
        {
            _action = action;
        }

        public void DoFrame(long frameTimeNanos)
        {
            _action();
        }
    }
}
