/*
 * Turns a status reader's StatusChanged event into a Task that completes once the reader's status
 * reaches or passes a target, or is canceled through a token. WaitForStatus throws at once if the
 * token is already canceled. It returns a completed task if the status already meets the target,
 * and otherwise builds a subscription that hooks both the event and the token in its constructor.
 * Whichever of OnStatusChanged or OnCancel fires first unhooks both and settles the task.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy;

public class AsyncRequestStatusSubscription
{
	private readonly CancellationTokenRegistration _cancellationTokenRegistration;
	private readonly ICopyAvailableRequestsStatusReader _copyAvailableRequestsStatusReader;
	private readonly AvailableStatus _status;
	/// <summary>
	/// Used only as a signal: the result is always null, and the task is handed out untyped.
	/// </summary>
	private readonly TaskCompletionSource<object> _taskCompletionSource = new();

	private AsyncRequestStatusSubscription(ICopyAvailableRequestsStatusReader copyAvailableRequestsStatusReader,
		AvailableStatus status, CancellationToken cancellationToken)
	{
		_copyAvailableRequestsStatusReader = copyAvailableRequestsStatusReader;
		_status = status;

		_copyAvailableRequestsStatusReader.StatusChanged += OnStatusChanged;
		// Register runs OnCancel at once if the token is canceled by now.
		_cancellationTokenRegistration = cancellationToken.Register(OnCancel);
	}

	private Task Task => _taskCompletionSource.Task;

	public static Task WaitForStatus(ICopyAvailableRequestsStatusReader copyAvailableRequestsStatusReader,
		AvailableStatus status, CancellationToken cancellationToken)
	{
		if (cancellationToken.IsCancellationRequested)
			throw new TaskCanceledException();

		// With an ordered AvailableStatus, a reader at the target or above needs no subscription
		// at all.
		return copyAvailableRequestsStatusReader.Status < status
			? new AsyncRequestStatusSubscription(copyAvailableRequestsStatusReader, status, cancellationToken).Task
			: Task.CompletedTask;
	}

	private void OnStatusChanged()
	{
		// A status at or above the target completes the wait, even if it jumps past the target.
		if (_copyAvailableRequestsStatusReader.Status < _status) return;

		CleanUp();

		// TrySet rather than Set, so a cancellation that already settled the task is left as it
		// is.
		_taskCompletionSource.TrySetResult(null);
	}

	private void OnCancel()
	{
		CleanUp();

		_taskCompletionSource.TrySetCanceled();
	}

	private void CleanUp()
	{
		_copyAvailableRequestsStatusReader.StatusChanged -= OnStatusChanged;
		_cancellationTokenRegistration.Dispose();
	}
}
