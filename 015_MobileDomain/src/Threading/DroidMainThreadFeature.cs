/*
 * Exposes a single static flag, IsOn, fixed to true at type initialization.
 */
namespace Mobile.Domain.Threading
{
	public static class DroidMainThreadFeature
	{
		public static readonly bool IsOn = true;
	}
}
