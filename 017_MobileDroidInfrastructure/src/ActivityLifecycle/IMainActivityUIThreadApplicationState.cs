using Common.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.ActivityLifecycle
{
    /// <summary>
    /// Active while the main activity is started; changes happen on the UI thread.
    /// </summary>
    public interface IMainActivityUIThreadApplicationState : IApplicationState
    {
        /// <summary>
        /// True between a pause and the next resume of the main activity.
        /// </summary>
        bool IsPaused { get; }
    }
}
