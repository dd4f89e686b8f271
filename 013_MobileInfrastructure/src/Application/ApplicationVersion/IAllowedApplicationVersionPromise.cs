using Common.Domain.Promises;

namespace Mobile.Infrastructure.Application.ApplicationVersion
{
	/// <summary>
	/// Completes with the application version the server allows.
	/// </summary>
	public interface IAllowedApplicationVersionPromise : IPromise<ValuePromiseResult<string>>
	{
	}
}
