using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;

namespace Mobile.Domain.Copy
{
	/// <summary>
	/// Talks to the copy trading server: sends requests and routes its events to handlers.
	/// </summary>
	public interface ICopyCommunicator : ICommunicator, IRequestAsTaskSender
	{
	}
}
