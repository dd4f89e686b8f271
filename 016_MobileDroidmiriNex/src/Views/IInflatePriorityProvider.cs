/*
 * Holds a settable priority for inflating a view.
 */
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views
{
	public interface IInflatePriorityProvider
	{
		InflatePriority InflatePriority { get; set; }
	}
}
