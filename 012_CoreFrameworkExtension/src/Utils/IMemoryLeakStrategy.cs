/*
 * Declares CreateLeak and Dispose operations that each take an arbitrary object.
 */
namespace Core.Framework.Extension.Utils
{
	public interface IMemoryLeakStrategy
	{
		void CreateLeak (object o);
		void Dispose (object o);
	}
}
