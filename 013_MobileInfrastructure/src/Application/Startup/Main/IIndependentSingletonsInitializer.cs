using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application.Startup.Main
{
	/// <summary>
	/// Returns tasks that are already running, so the caller decides when to wait on them.
	/// </summary>
	public interface IIndependentSingletonsInitializer
	{
		/// <summary>
		/// Only work is here that can be executed in parallel. 
		/// Almost everything here will be executed during awaiting first resolve.
		/// </summary>
		Task[] BeginInitializationAsync(IndependentSingletonsCollection singletonsCollection);
	}
}
