using Common.Domain.Application.Ready;

namespace Mobile.Infrastructure.Pushes
{
	/// <summary>
	/// The platform library that issues push tokens; ready when it can be used.
	/// </summary>
	public interface IPushTokenLibrary : IReadyStatusProviderExtended
	{
	}
}
