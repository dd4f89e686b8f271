namespace Mobile.Droid.Infrastructure.Services
{
    public enum RecyclerViewIdleServiceState
    {
        /// <summary>
        /// No scroll event came within the idle timeout; the start state.
        /// </summary>
        Idle,
        ScrolledRecently
    }
}
