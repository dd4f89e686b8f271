/*
 * Describes the platform as Android, while both iOS flags stay at their default of false.
 */
using Mobile.ViewModels.Main;

namespace Mobile.Droid.Infrastructure.Application
{
	public class AndroidPlatformKindProvider : IPlatformKindProvider
	{
		public bool IsAndroid { get; } = true;
		public bool IsIos { get; }
		public bool IsIos13OrAbove { get; }
	}
}
