/*
 * Holds the name string used for the main thread.
 */
namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
	public static class ThreadNames
	{
		public const string MainThread = "Main Thread";
	}
}
