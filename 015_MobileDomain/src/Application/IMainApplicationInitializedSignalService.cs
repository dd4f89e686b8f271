/*
 * Exposes a task that completes once the main application has initialized.
 */
using System.Threading.Tasks;


using Common.Domain.Symbols;

using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Application
{
	public interface IMainApplicationInitializedSignalService
	{
		Task Initialized { get; }
	}
}
