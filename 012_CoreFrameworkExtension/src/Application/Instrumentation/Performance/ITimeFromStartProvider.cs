/*
 * Gives the milliseconds elapsed since a fixed starting point.
 */
namespace Core.Framework.Extension.Application.Instrumentation.Performance
{
	public interface ITimeFromStartProvider
	{
		long GetMillisecondsPassedFromStart();
	}
}
