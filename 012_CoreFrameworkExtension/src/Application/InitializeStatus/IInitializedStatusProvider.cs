/*
 * Exposes initialization as a task that callers can await.
 */
using System.Threading.Tasks;

namespace Core.Framework.Extension.Application.InitializeStatus
{
	public interface IInitializedStatusProvider
	{
		Task Initialized { get; }
	}
}
