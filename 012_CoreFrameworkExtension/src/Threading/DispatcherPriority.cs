/*
 * Ranks dispatcher priorities Low, Middle and High, valued 0, 1 and 2.
 */
namespace Core.Framework.Extension.Threading
{
	public enum DispatcherPriority
	{
		Low,
		Middle,
		High
	}
}
