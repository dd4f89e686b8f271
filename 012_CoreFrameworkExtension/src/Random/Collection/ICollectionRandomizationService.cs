/*
 * Shuffles an array and returns the result.
 */
namespace Core.Framework.Extension.Random.Collection
{
	public interface ICollectionRandomizationService
	{
		T[] ShuffleArray<T>(T[] sourceArray);
	}
}
