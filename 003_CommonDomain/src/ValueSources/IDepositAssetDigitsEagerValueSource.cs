/*
 * Adds no members; it gives an eager int value source its own type to ask for.
 */
namespace Common.Domain.ValueSources
{
	public interface IDepositAssetDigitsEagerValueSource : IEagerValueSource<int>
	{
	}
}
