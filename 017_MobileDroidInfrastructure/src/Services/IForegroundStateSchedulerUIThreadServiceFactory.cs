namespace Mobile.Droid.Infrastructure.Services
{
    public interface IForegroundStateSchedulerUIThreadServiceFactory
    {
        /// <summary>
        /// Each scheduler has its own queue; the caller disposes it.
        /// </summary>
        IForegroundStateSchedulerUIThreadService Create();
    }
}
