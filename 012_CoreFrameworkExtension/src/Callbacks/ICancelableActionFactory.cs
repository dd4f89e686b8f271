/*
 * Wraps an action and a cancellation token into a cancelable action; neither the action nor the
 * result may be null.
 */
using System.Threading;
using JetBrains.Annotations;

namespace Core.Framework.Extension.Callbacks
{
	public interface ICancelableActionFactory
	{
		[NotNull]
		ICancelableActionWithTask Create([NotNull] global::System.Action action, CancellationToken cancellationToken);
	}
}
