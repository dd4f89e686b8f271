/*
 * Closes one full-screen view model through the navigation service. Initialize must run before
 * Close, which otherwise throws. After Dispose both references are cleared, and Close then does
 * nothing because the navigation call is null-conditional.
 */
using System;

namespace Mobile.ViewModels.Main
{
	public abstract class CloseScreenServiceBase : IDisposable
	{
		private Navigation.INavigationService _navigationService;
		private INavigatableViewModel _fullScreenViewModel;
		/// <summary>
		/// Set by Initialize; Dispose leaves it true.
		/// </summary>
		private bool _initialized;

		protected CloseScreenServiceBase(Navigation.INavigationService navigationService)
		{
			_navigationService = navigationService;
		}

		public void Initialize(INavigatableViewModel fullScreenViewModel)
		{
			_fullScreenViewModel = fullScreenViewModel;
			_initialized = true;
		}

		public void Close()
		{
			if (!_initialized)
			{
				throw new InvalidOperationException("CloseScreenService is not initialized yet");
			}

			_navigationService?.Close(_fullScreenViewModel);
		}

		public void Dispose()
		{
			_navigationService = null;
			_fullScreenViewModel = null;
		}
	}
}
