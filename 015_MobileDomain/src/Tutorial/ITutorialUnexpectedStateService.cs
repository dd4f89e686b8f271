namespace Mobile.Domain.Tutorial
{
    /// <summary>
    /// Ends the tutorial as failed.
    /// </summary>
    public interface ITutorialUnexpectedStateService
    {
        /// <summary>
        /// State machine cannot move to another states when unexpected state occurred
        /// </summary>
        void MoveToFinishedAndFail(string errorMessage);
    }
}
