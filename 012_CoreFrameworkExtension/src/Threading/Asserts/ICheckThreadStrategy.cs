/*
 * Declares a yes-or-no check on whether the current thread is valid.
 */
namespace Core.Framework.Extension.Threading.Asserts
{
	public interface ICheckThreadStrategy
	{
		bool IsCurrentThreadValid();
	}
}
