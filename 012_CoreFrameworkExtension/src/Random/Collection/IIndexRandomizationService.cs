/*
 * Produces an array of random indexes for a collection of a given length.
 */
namespace Core.Framework.Extension.Random.Collection
{
	public interface IIndexRandomizationService
	{
		int[] FillRandomIndexes(int collectionLength);
	}
}
