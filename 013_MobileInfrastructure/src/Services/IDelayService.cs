/*
 * Awaitable delay given either in milliseconds or as a time span.
 */
namespace Mobile.Infrastructure.Services
{
	using System;
	using System.Threading.Tasks;

	public interface IDelayService
	{
		Task Delay(int milliseconds);

		Task Delay(TimeSpan timeSpan);
	}
}
