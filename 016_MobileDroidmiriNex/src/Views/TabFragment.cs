using AndroidX.Fragment.App;
using Android.OS;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Async;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Tabs;
using Core.Framework.Extension.Application;

namespace Mobile.Droid.miriNex.Views
{
	public abstract class TabFragment<TViewModel>: BaseFragment<TViewModel> where TViewModel: class, ITabViewModel
	{
		/// <summary>
		/// Caches the key once it is found, but a key absent from Arguments is re-read on every
		/// access.
		/// </summary>
		private string _dataContextKey;

		private string DataContextKey => _dataContextKey ?? (_dataContextKey = Arguments.GetString("TabDataContextKey"));

		/// <summary>
		/// Base for tab fragments that take their view model from the active-tab registry. A key
		/// stored in the fragment's arguments is used, and the lookup is done each time view state
		/// is restored.
		/// </summary>
		public override void OnViewStateRestored(Bundle savedInstanceState)
		{
			base.OnViewStateRestored(savedInstanceState);

			// On a failed lookup DataContext keeps its current value.
			if (TryToResolveViewModel(out var viewModel))
				DataContext = viewModel;
		}

		private bool TryToResolveViewModel(out TViewModel viewModel)
		{
			var dataContextKey = DataContextKey;

			// A missing or empty key stops the lookup before the registry is queried.
			if (dataContextKey.IsNullOrEmpty())
			{
				Logger.Warn("Could not find view model key in bundle");
				viewModel = default;
				return false;
			}

			if (!Resolver.Instance.Resolve<IActiveTabViewModelRegistry>().TryGetViewModel(dataContextKey, out var tabViewModel))
			{
				Logger.Warn($"Could not find view model for key '{dataContextKey}'");
				viewModel = default;
				return false;
			}

			// The registered view model must be of TViewModel, or the cast throws.
			viewModel = (TViewModel) tabViewModel;
			return true;
		}
	}
}
