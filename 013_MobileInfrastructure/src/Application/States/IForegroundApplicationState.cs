using Common.Infrastructure.Application;

namespace Mobile.Infrastructure.Application.States
{
	/// <summary>
	/// Active while the application is in the foreground.
	/// </summary>
	public interface IForegroundApplicationState : IApplicationState
	{
	}
}
