/*
 * Records the panel context that is currently scrolling. The setter stores any value, including
 * null, and skips assignment when the reference is unchanged.
 */
namespace Mobile.ViewModels.Chart.Context
{
    public class ScrollState
    {
        public IPanelContext ScrollingPanelContext
        {
            get => _scrollingPanelContext;
            set
            {
                if (_scrollingPanelContext == value)
                {
                    return;
                }

                _scrollingPanelContext = value;
            }
        }

        private IPanelContext _scrollingPanelContext;
    }
}
