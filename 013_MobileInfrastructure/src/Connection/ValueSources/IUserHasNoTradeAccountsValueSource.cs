using Common.Domain.ValueSources;

namespace Mobile.Infrastructure.Connection.ValueSources
{
	/// <summary>
	/// Whether the signed-in user has no trading accounts.
	/// </summary>
	public interface IUserHasNoTradeAccountsValueSource : IValueSource<bool>
	{
	}
}
