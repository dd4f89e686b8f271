using System;
using System.Linq;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.Domain;
using Mobile.Domain.Application;
using Mobile.ViewModels;

namespace Mobile.Droid.miriNex.Views
{
	/// <summary>
	/// Links a fragment to its back-stack item and sets the fragment's DataContext to that item's
	/// view model. The constructor finds the item by the id stored in the fragment's arguments and
	/// subscribes to ViewModelCreated. It also tries to set the context at once. Later creation
	/// events come in on the main thread and are passed to the UI dispatcher. Dispose unsubscribes
	/// and cancels any dispatch still pending.
	/// </summary>
	public class ObtainBackStackItemBehavior<TViewModel>: IDisposable
		where TViewModel: class, INavigatableViewModel
	{
		private readonly IBackStackFragment _backStackFragment;
		private readonly ILogger _logger;

		/// <summary>
		/// Cancelled in Dispose so queued TryToSetDataContext calls are skipped after the fragment
		/// is destroyed.
		/// </summary>
		private readonly PrivateCancellationToken _privateCancellationToken;
		private string _backStackItemId;

		public ObtainBackStackItemBehavior([NotNull] IBackStackFragment backStackFragment)
		{
			_backStackFragment = backStackFragment;
			_logger = LoggerFactory.GetClassLogger(_backStackFragment.GetType().Name);
			_privateCancellationToken = new PrivateCancellationToken();

			ObtainBackStackItem();
		}

		/// <summary>
		/// Read lazily from the fragment's arguments under the "BackStackItemKey" key. The fragment
		/// must be a Fragment with Arguments set.
		/// </summary>
		private string BackStackItemId => _backStackItemId ?? (_backStackItemId = ((Fragment) _backStackFragment).Arguments.GetString("BackStackItemKey"));

		private void ObtainBackStackItem()
		{
			var uiThreadBackStack = Resolver.Instance.Resolve<IUIThreadBackStack>();

			_backStackFragment.BackStackItem = uiThreadBackStack.BackStack.FirstOrDefault(i => i.Id == BackStackItemId);

			// When no item matches, the warning is logged and no subscription is made, so Dispose
			// later has nothing to detach.
			if (_backStackFragment.BackStackItem == null)
			{
				_logger.Warn("Cannot find BackStackItem for " + BackStackItemId);

				return;
			}

			_backStackFragment.BackStackItem.ViewModelCreated += OnViewModelCreatedInMainThread;

			// Tried at once because the view model may exist before the event subscription.
			TryToSetDataContext();
		}

		private void OnViewModelCreatedInMainThread()
		{
			ThreadAssert.IsMain();

			RootResolver
				.Instance
				.Resolve<IUIThreadDispatcher>()
				.ExecuteAsync(() => TryToSetDataContext(), DispatcherPriority.Middle, _privateCancellationToken.PublicToken);
		}

		private void TryToSetDataContext()
		{
			// A missing item or view model yields null, which is assigned and logged as such. A
			// view model of another type fails the cast.
			var viewModel = (TViewModel) _backStackFragment.BackStackItem?.ViewModel;
			
			if (_backStackFragment is IBindable<TViewModel> bindable)
				bindable.DataContext = viewModel;

			_logger.Info("DataContext is set to " + viewModel.ToStringOrNullValue());
		}

		public void Dispose()
		{
			if (_backStackFragment.BackStackItem != null)
				_backStackFragment.BackStackItem.ViewModelCreated -= OnViewModelCreatedInMainThread;

			_privateCancellationToken.Cancel();
		}
	}
}
