/*
 * Keeps a current value and replaces it with a next one once the next value's Initialization task
 * completes. SwitchTo first drops any pending next value: it cancels that value's switch token and
 * raises Discarded. It then raises SwitchStarted, awaits initialization, and, unless canceled
 * meanwhile, discards the old current value and raises Switched. Only the most recently requested
 * value can become current. Dispose raises Discarded for the pending value and then for the
 * current one.
 */
using System;
using System.Threading.Tasks;

using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Mobile.Domain.Async
{
	public class AsyncInitializationSwitcher<TAsyncInitialization> : IAsyncInitializationSwitcher<TAsyncInitialization>
		where TAsyncInitialization : class, IAsyncInitialization
	{
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
		private IPrivateCancellationToken _switchCancellationToken;

		public AsyncInitializationSwitcher(IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
		}

		public TAsyncInitialization CurrentValue { get; private set; }
		public TAsyncInitialization NextValue { get; private set; }

		public event Action<TAsyncInitialization> Discarded;
		public event Action<TAsyncInitialization> Switched;
		public event Action<TAsyncInitialization> SwitchStarted;

		public async Task SwitchTo(TAsyncInitialization nextValue)
		{
			DiscardNextIfNeeded();
			NextValue = nextValue;
			SwitchStarted.Raise(nextValue);

			// Each switch gets its own token, so canceling an earlier switch leaves this one
			// untouched.
			_switchCancellationToken = _privateCancellationTokenFactory.Create();
			await SwitchInternal(nextValue, _switchCancellationToken.PublicToken);
		}

		private void DiscardNextIfNeeded()
		{
			if (NextValue == null)
			{
				return;
			}

			// The superseded SwitchInternal sees this cancellation after its await and returns
			// without changing CurrentValue or NextValue.
			_switchCancellationToken.Cancel();
			Discarded.Raise(NextValue);
		}

		private async Task SwitchInternal(TAsyncInitialization nextValue, IPublicCancellationToken cancellationToken)
		{
			await nextValue.Initialization;

			if (cancellationToken.IsCanceled)
			{
				return;
			}

			DiscardCurrentIfNeeded();

			CurrentValue = nextValue;
			// Clearing NextValue stops a later SwitchTo or Dispose from canceling or discarding
			// this value a second time as pending.
			NextValue = null;
			
			Switched.Raise(CurrentValue);
		}

		private void DiscardCurrentIfNeeded()
		{
			if (CurrentValue != null)
			{
				Discarded.Raise(CurrentValue);
			}
		}

		public void Dispose()
		{
			DiscardNextIfNeeded();
			DiscardCurrentIfNeeded();
		}
	}
}
