using Common.Domain.ValueSources;

namespace Mobile.Domain.Copy.Followers
{
	/// <summary>
	/// Digits of the follower's deposit currency.
	/// </summary>
	public interface IFollowerCurrencyDigitsValueSource : IValueSourcePerDependency<int>
	{
	}
}
