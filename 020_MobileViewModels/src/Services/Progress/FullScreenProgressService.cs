/*
 * Counts outstanding requests for a full-screen loader and a shade, each represented by a
 * ProgressItem returned to the caller. A request adds its item to a set and recomputes visibility.
 * When that item raises Stopped it is removed and visibility is recomputed again. The loader shows
 * while any loader item is outstanding, and the shade shows while any shade or loader item is.
 * Visibility events fire only on actual changes.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Services.Progress
{
    [Export(InstanceKind.Single, typeof(IFullScreenProgressService))]
    // ReSharper disable once SuggestBaseTypeForParameter
    public class FullScreenProgressService : IFullScreenProgressService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FullScreenProgressService");

        /// <summary>
        /// Sets hold item instances, so each request counts until its own Stopped removes it.
        /// </summary>
        private readonly HashSet<IProgressItem> _isLoadingItems = new HashSet<IProgressItem>();
        private readonly HashSet<IProgressItem> _shadeItems = new HashSet<IProgressItem>();

        private bool _isLoaderVisible;
        private bool _isShadeVisible;

        public bool IsLoaderVisible
        {
            get => _isLoaderVisible;
            private set
            {
                if (_isLoaderVisible == value)
                    return;

                _isLoaderVisible = value;
                IsLoaderVisibleChanged.Raise();
            }
        }

        public bool IsShadeVisible
        {
            get => _isShadeVisible;
            private set
            {
                if (_isShadeVisible == value)
                    return;

                _isShadeVisible = value;
                IsShadeVisibleChanged.Raise();
            }
        }

        public event Action IsLoaderVisibleChanged;
        public event Action IsShadeVisibleChanged;

        public IProgressItem DisplayShade()
        {
            var progressItem = new ProgressItem();
            progressItem.Stopped += OnShadeHidden;

            _shadeItems.Add(progressItem);

            UpdateState();

            return progressItem;
        }

        public IProgressItem DisplayLoader()
        {
            var progressItem = new ProgressItem();
            progressItem.Stopped += OnLoadingItemStopped;

            _isLoadingItems.Add(progressItem);

            UpdateState();

            return progressItem;
        }

        private void OnShadeHidden(IProgressItem progressItem)
        {
            _shadeItems.Remove(progressItem);
            UpdateState();
        }

        private void OnLoadingItemStopped(IProgressItem progressItem)
        {
            _isLoadingItems.Remove(progressItem);
            UpdateState();
        }

        private void UpdateState()
        {
            IsLoaderVisible = _isLoadingItems.Count > 0;
            // A loader forces the shade: one loader item and zero shade items gives both true, and
            // both drop to false only when both sets are empty.
            IsShadeVisible = IsLoaderVisible || _shadeItems.Count > 0;

            // Logs on every recompute, including when neither value changed.
            _logger.Info($"IsLoaderVisible: {IsLoaderVisible}, IsShadeVisible: {IsShadeVisible}");
        }
    }
}
