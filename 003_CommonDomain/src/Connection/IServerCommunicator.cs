using Common.Domain.Application;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Tasks;

namespace Common.Domain.Connection
{
	/// <summary>
	/// Combines the request sending styles (plain, promise, task) with ready status and frontend
	/// credentials.
	/// </summary>
	public interface IServerCommunicator : ICommunicator, IRequestSender, IReadyStatusProviderExtended, IRequestAsPromiseSender, ICurrentFrontendCredentialsProvider, IRequestAsTaskSender
	{
		/// <summary>
		/// Sends the request without subscription on an answer.
		/// </summary>
		/// <param name="request">The request.</param>
		void SendRequestWithoutSubscription(object request);
	}
}
