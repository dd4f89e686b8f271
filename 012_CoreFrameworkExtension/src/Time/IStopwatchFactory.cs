/*
 * Declares a factory whose single parameterless method returns an IStopwatch.
 */
namespace Core.Framework.Extension.Time
{
	public interface IStopwatchFactory
	{
		IStopwatch Create ();
	}
}
