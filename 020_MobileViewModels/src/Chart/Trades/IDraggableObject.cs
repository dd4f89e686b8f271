/*
 * Drag gesture contract: touch down, scroll to a price, cancel the scroll or touch up.
 */
namespace Mobile.ViewModels.Chart.Trades
{
	public interface IDraggableObject
	{
		void TouchDown();
		void Scroll(double price);
		void CancelScroll();
		void TouchUp();
	}
}
