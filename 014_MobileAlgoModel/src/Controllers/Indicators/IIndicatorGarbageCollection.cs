/*
 * Lets callers ask for indicator collection to be scheduled.
 */
namespace Mobile.AlgoModel.Controllers.Indicators
{
	public interface IIndicatorGarbageCollection
	{
		void ScheduleCollect();
	}
}
