using Common.Domain.ValueSources;

namespace Mobile.Infrastructure.Connection.ValueSources
{
	/// <summary>
	/// Whether the authentication screen is shown now.
	/// </summary>
	public interface IAuthenticationViewModelShownValueSource : IValueSource<bool>
	{
	}
}
