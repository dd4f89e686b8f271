/*
 * Exposes the selected tab of the top non-dialog view model and raises Invalidated whenever that
 * may have changed. It listens for changes to the top view model. When the top is an
 * ITabbedPageViewModel, it also listens to that page's SelectedTabViewModelChanged.
 * CurrentTabViewModel is computed live on each read and is null when the top is not tabbed.
 * Dispose removes both subscriptions.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Navigation
{
	[Export(InstanceKind.Single, typeof(ICurrentTabViewModelService))]
	public class CurrentTabViewModelService : ICurrentTabViewModelService
	{
		private readonly ITopViewModelService _topViewModelService;

		/// <summary>
		/// The one tabbed page currently subscribed to, kept so the handler can be removed from
		/// that same instance later.
		/// </summary>
		private ITabbedPageViewModel? _currentTopTabbedPageViewModel;

		public CurrentTabViewModelService(ITopViewModelService topViewModelService)
		{
			_topViewModelService = topViewModelService;
			_topViewModelService.ViewModelInstanceExceptDialogsChanged += OnTopViewModelChanged;
			SubscribeToSelectedTabChangedIfNeeded();
		}

		private void SubscribeToSelectedTabChangedIfNeeded()
		{
			// A top that is not tabbed leaves this null, so there is nothing to unsubscribe later.
			_currentTopTabbedPageViewModel = _topViewModelService.ViewModelInstanceExceptDialogs as ITabbedPageViewModel;

			if (_currentTopTabbedPageViewModel != null)
			{
				_currentTopTabbedPageViewModel.SelectedTabViewModelChanged += OnSelectedTabViewModelChanged;
			}
		}

		private void UnsubscribeFromSelectedTabChangedIfNeeded()
		{
			if (_currentTopTabbedPageViewModel == null)
			{
				return;
			}
			_currentTopTabbedPageViewModel.SelectedTabViewModelChanged -= OnSelectedTabViewModelChanged;
			_currentTopTabbedPageViewModel = null;
		}

		private void OnSelectedTabViewModelChanged()
		{
			Invalidated.Raise();
		}

		private void OnTopViewModelChanged()
		{
			// Unsubscribing first keeps at most one tab subscription, on the current top only.
			UnsubscribeFromSelectedTabChangedIfNeeded();
			SubscribeToSelectedTabChangedIfNeeded();
			Invalidated.Raise();
		}

		public ITabViewModel? CurrentTabViewModel => (_topViewModelService.ViewModelInstanceExceptDialogs as ITabbedPageViewModel)?.SelectedTabViewModel;
		public event Action? Invalidated;

		public void Dispose()
		{
			UnsubscribeFromSelectedTabChangedIfNeeded();
			_topViewModelService.ViewModelInstanceExceptDialogsChanged -= OnTopViewModelChanged;
		}
	}
}
