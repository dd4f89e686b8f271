/*
 * Copying states for a follower: running, equity stop loss active, stopping, stopped, error,
 * paused, canceled, closing and resumed.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    public enum CopyingStatus
    {
        ActiveEquityStopLoss,
        Started,
        Stopping,
        Stopped,
        Error,
        CopyingPausedForMargin,
        CopyingPausedByUser,
        CopyingCanceledByServer,
        CopyingStatusClosing,
        CopyingResume
    }
}
