namespace Mobile.ViewModels.Chart.Controllers
{
    /// <summary>
    /// Scrolls so that latest bar becomes the last on the right.
    /// </summary>
    public interface IScrollToTheRightestPositionService
    {
        /// <summary>
        /// Moves the view so the latest bar is last on the right.
        /// </summary>
        void ScrollToTheRightestPosition();
    }
}
