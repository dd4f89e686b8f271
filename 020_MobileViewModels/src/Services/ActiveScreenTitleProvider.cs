/*
 * Mirrors the title of whichever view model is currently on top, as long as that view model
 * implements ITitleProvider. The constructor hooks the top view model service's change event and
 * runs the resubscribe step once, so an initial title is picked up immediately. Each later swap
 * detaches from the previous provider and attaches to the new one's PropertyChanged. Title changes
 * raised by the provider are marshalled to the main thread at low priority before Title is set and
 * Changed fires, while the value read on a swap is applied synchronously. Dispose unhooks both
 * subscriptions.
 */
namespace Mobile.ViewModels.Services
{
    using System;
    using System.ComponentModel;

    using Core.Container.Attributes;
    using Core.Framework.Extension.Cancellation;
    using Core.Framework.Extension.Extensions;
    using Core.Framework.Extension.Threading;

    using global::Mobile.ViewModels.Navigation;

    [Export(InstanceKind.Single, typeof(IActiveScreenTitleProvider))]
    public class ActiveScreenTitleProvider : IActiveScreenTitleProvider
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly ITopViewModelService _topViewModelService;
        /// <summary>
        /// Provider currently subscribed to; null while the top view model is not an
        /// ITitleProvider.
        /// </summary>
        private ITitleProvider _titleProvider;

        public ActiveScreenTitleProvider(
            ITopViewModelService topViewModelService,
            IMainThreadDispatcher mainThreadDispatcher)
        {
            _topViewModelService = topViewModelService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _topViewModelService.ViewModelInstanceChanged += ResubscribeAndTrySetTitle;
            ResubscribeAndTrySetTitle();
        }

        public string Title { get; private set; }

        public event Action Changed;

        private void ResubscribeAndTrySetTitle()
        {
            // Detach first so a provider that has left the top can no longer push its title.
            if (_titleProvider != null)
            {
                _titleProvider.PropertyChanged -= OnPropertyChanged;
            }

            _titleProvider = _topViewModelService.ViewModelInstance as ITitleProvider;
            // When the new top view model has no title, Title and Changed are left untouched, so
            // the previous screen's title stays in place.
            if (_titleProvider == null)
            {
                return;
            }

            _titleProvider.PropertyChanged += OnPropertyChanged;
            UpdateTitle(_titleProvider.Title);
        }

        private void OnPropertyChanged(object viewModel, PropertyChangedEventArgs args)
        {
            if (!(viewModel is ITitleProvider titleProvider))
            {
                return;
            }

            // A null or empty property name means all properties changed under the
            // INotifyPropertyChanged convention, so it also triggers a refresh.
            if (args.PropertyName == nameof(ITitleProvider.Title) || string.IsNullOrEmpty(args.PropertyName))
            {
                // The title is read now, on the raising thread, and the captured string is what
                // the dispatched action applies later.
                var titleProviderTitle = titleProvider.Title;
                _mainThreadDispatcher.ExecuteAsync(() => UpdateTitle(titleProviderTitle), DispatcherPriority.Low, PublicCancellationToken.None);
            }
        }

        private void UpdateTitle(string title)
        {
            Title = title;
            Changed.Raise();
        }

        public void Dispose()
        {
            _topViewModelService.ViewModelInstanceChanged -= ResubscribeAndTrySetTitle;
            if (_titleProvider != null)
            {
                _titleProvider.PropertyChanged -= OnPropertyChanged;
            }
        }
    }
}
