/*
 * Adds no members; it gives an eager bool value source its own type to ask for.
 */
namespace Common.Domain.ValueSources
{
	public interface IIsLimitedRiskAccountEagerValueSource : IEagerValueSource<bool>
	{
	}
}
