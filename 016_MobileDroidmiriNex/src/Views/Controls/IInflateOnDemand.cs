/*
 * View that inflates its content only when asked.
 */
namespace Mobile.Droid.miriNex.Views.Controls
{
	public interface IInflateOnDemand
	{
		void InflateOnDemand();
	}
}
