/*
 * Choices for deferring work: never, always, or only when there are many items.
 */
namespace Core.Framework.Extension.Collections
{
	public enum DeferMode
	{
		NoDefer = 0,
		AlwaysDefer = 1,
		DeferIfMany = 2
	}
}
