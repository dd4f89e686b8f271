/*
 * Whether ticks wait for the previous handler to finish before the next interval starts.
 */
namespace Core.Framework.Extension.Implementation.Threading.Timers
{
	public enum ScheduleMode
	{
		DoNotWaitForHandlerCompletion,
		WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks
	}
}
