using Common.Domain.ValueSources;

namespace Mobile.Domain.Copy.Followers.Equity
{
	/// <summary>
	/// Equity of one follower; null while it is not known.
	/// </summary>
	public interface IFollowerEquityValueSource : IValueSourcePerDependency<decimal?>
	{
	}
}
