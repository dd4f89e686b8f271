using Common.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.Application
{
	/// <summary>
	/// Active while the application is in the foreground; changes happen on the UI thread.
	/// </summary>
	public interface IForegroundUIThreadApplicationState : IApplicationState
	{
	}
}
