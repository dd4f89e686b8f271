/*
 * Random numbers within inclusive bounds for int, long and decimal, plus a long with no bounds
 * given.
 */
namespace Core.Framework.Extension.Random
{
	public interface IRandomNumbersService
	{
		int GetNumberInclusive(int from, int to);

		long GetNumberInclusive(long from, long to);

		decimal GetNumberInclusive(decimal from, decimal to);

		long GetNumberInclusive();
	}
}
