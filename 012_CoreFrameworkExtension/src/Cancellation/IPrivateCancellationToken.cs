/*
 * Owner side of a cancellation pair: it can cancel, and it hands out a public token that can only
 * observe.
 */
using System.Threading;

namespace Core.Framework.Extension.Cancellation
{
	public interface IPrivateCancellationToken
	{
		IPublicCancellationToken PublicToken { get; }
		CancellationToken SystemThreadingToken { get; }

		bool IsCanceled { get; }

		void Cancel();
		void TryCancel();
	}
}
