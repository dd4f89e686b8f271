/*
 * Tracks whether a navigation is under way. The flag turns on when a fragment transaction starts
 * and off when a view is shown, with both events arriving from the main-thread event source.
 */
using System;
using Mobile.ViewModels.Base;
using MvvmCross.Core.ViewModels;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    public class NavigationProgressViewModel : ViewModel, INavigationProgressViewModel
    {
        private readonly IMainThreadNavigationEventSource _navigationEventSource;
        private bool _isInProgress;

        public NavigationProgressViewModel(IMainThreadNavigationEventSource navigationEventSource)
        {
            _navigationEventSource = navigationEventSource;
            _navigationEventSource.FragmentTransactionStarted += OnFragmentTransactionStarted;
            _navigationEventSource.ViewShown += OnViewShown;
        }

        public bool IsInProgress
        {
            get => _isInProgress;
            // Consecutive starts leave the flag true, and a single ViewShown clears it however
            // many transactions began.
            private set => SetProperty(ref _isInProgress, value);
        }

        private void OnViewShown()
        {
            IsInProgress = false;
        }

        private void OnFragmentTransactionStarted()
        {
            IsInProgress = true;
        }

        /// <summary>
        /// Only unsubscribes; the event source belongs to whoever supplied it.
        /// </summary>
        public void Dispose()
        {
            _navigationEventSource.FragmentTransactionStarted -= OnFragmentTransactionStarted;
            _navigationEventSource.ViewShown -= OnViewShown;
        }
    }
}
