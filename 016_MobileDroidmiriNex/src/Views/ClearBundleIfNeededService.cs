/*
 * Decides on the UI thread whether a restored state bundle should be wiped before a view uses it.
 * Until the main activity's activation has finished, and whenever the back stack is empty, the
 * bundle is cleared and true is returned. InitializeAsync waits for that activation and flips the
 * flag that ClearIfNeeded reads.
 */
using System.Threading.Tasks;
using Android.OS;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Extensions;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.Domain.Async;

namespace Mobile.Droid.miriNex.Views
{
	public class ClearBundleIfNeededService: AsyncInitializationObject, IClearBundleIfNeededService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ClearBundleIfNeededService));
		private readonly IMainActivityUIThreadApplicationState _mainActivityUIApplicationState;
		private readonly IUIThreadBackStack _uiThreadBackStack;
		/// <summary>
		/// Written once by InitializeAsync and read on the UI thread by ClearIfNeeded.
		/// </summary>
		private bool _mainActivityActivated;

		public ClearBundleIfNeededService(IMainActivityUIThreadApplicationState mainActivityUIApplicationState, IUIThreadBackStack uiThreadBackStack)
		{
			_mainActivityUIApplicationState = mainActivityUIApplicationState;
			_uiThreadBackStack = uiThreadBackStack;
		}

		public bool ClearIfNeeded(Bundle bundle)
		{
			ThreadAssert.IsUI();

			// A null bundle has nothing to clear and reports false.
			if (bundle == null)
				return false;

			if (!_mainActivityActivated)
			{
				_logger.Info("Clear bundle because MainActivity is not activated yet");
				bundle.Clear();
				return true;
			}

			// With activation done, an empty back stack means saved state has no item to match, so
			// it is still cleared.
			if (_uiThreadBackStack.BackStack.IsEmpty())
			{
				_logger.Info("Clear bundle because BackStack is empty");
				bundle.Clear();
				return true;
			}

			return false;
		}

		protected override async Task InitializeAsync(IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(cancellationToken);
			await _mainActivityUIApplicationState.Activation.ContinueInBackgroundWhenCancelled(cancellationToken);

			// Set only after the activation await returns, so any earlier call to ClearIfNeeded
			// clears its bundle.
			_mainActivityActivated = true;
		}
	}
}
