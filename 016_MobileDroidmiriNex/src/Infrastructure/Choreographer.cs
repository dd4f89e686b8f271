/*
 * Runs an action once on the next display frame through Android's Choreographer, wrapping it in a
 * RelayFrameCallback.
 */
using System;
using System.Threading;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public class Choreographer : IChoreographer
    {
        public void Schedule(Action action, CancellationToken cancellationToken)
        {
            var choreographerInstance = Android.Views.Choreographer.Instance;

            var frameCallback = new RelayFrameCallback(action);
            choreographerInstance.PostFrameCallback(frameCallback);

            // Cancelling the token removes the pending frame callback, so the action is skipped if
            // that frame has not yet arrived.
            cancellationToken.Register(() =>
            {
                choreographerInstance.RemoveFrameCallback(frameCallback);
            });
        }
    }
}
