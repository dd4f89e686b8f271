/*
 * Adds no members; it gives an eager string value source its own type to ask for.
 */
namespace Common.Domain.ValueSources
{
	public interface IDepositAssetNameEagerValueSource : IEagerValueSource<string>
	{
	}
}
