/*
 * Ranks timer priorities; Normal is 0, so it is the enum's default value.
 */
namespace Core.Framework.Extension.Threading.Timers
{
	public enum TimerPriority
	{
		Normal = 0,
		High = 1,
		Low = 2,
	}
}
