/*
 * An action paired with a task, run only if it has not been canceled.
 */
using System.Threading.Tasks;

namespace Core.Framework.Extension.Callbacks
{
	public interface ICancelableActionWithTask
	{
		Task Task { get; }
		void ExecuteIfNotCanceled();
		global::System.Action Action { get; }
	}
}
