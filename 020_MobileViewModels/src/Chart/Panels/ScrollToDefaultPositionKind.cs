/*
 * The ten states of the scroll-to-default-position control, covering direction with Light and Dark
 * variants and combinations of enabled buttons.
 */
namespace Mobile.ViewModels.Chart.Panels
{
	public enum ScrollToDefaultPositionKind
	{
		InsideVisibleArea,
		FromFutureLight,
		FromPastLight,
		FromFutureDark,
		FromPastDark,
		NoButtonEnabledAtAll,
		BackButtonEnabled,
		BackButtonNotEnabled,
		GetStartedButtonEnabled,
		BackButtonAndGetStartedButtonEnabled
	}
}
