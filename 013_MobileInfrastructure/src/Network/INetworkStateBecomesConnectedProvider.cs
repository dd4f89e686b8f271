using System.Threading.Tasks;

namespace Mobile.Infrastructure.Network
{
	/// <summary>
	/// Warning: never use it to start heavy process if it is guaranteed to be finished meanwhile user's session (such as Pull To Refresh).
	/// </summary>
	public interface INetworkStateBecomesConnectedProvider
	{
		/// <summary>
		/// This task will be finished when connection state has turned into Connected state, and never
		/// again.  It will be always in incomplete state, until network connection is gained after
		/// calling BecomesConnected, which can only be false.
		/// </summary>
		Task BecomesConnected { get; }
	}
}
