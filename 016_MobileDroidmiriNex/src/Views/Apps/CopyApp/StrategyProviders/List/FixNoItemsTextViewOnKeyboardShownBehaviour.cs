/*
 * Raises the bottom margin of an empty-state text view by the on-screen keyboard's height while
 * the keyboard is shown, and puts it back to the base dimension when the keyboard hides. The
 * constructor subscribes to the keyboard events source and Dispose unsubscribes, so whoever calls
 * Attach must dispose the result. Each event is acted on only if the current tab's view model type
 * equals the type the owner reports.
 */
using System;
using AndroidX.AppCompat.Widget;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Domain.TestInstrumentation;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Infrastructure.Services;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    public class FixNoItemsTextViewOnKeyboardShownBehaviour : MemoryTrackingObject, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FixNoItemsTextViewOnKeyboardShownBehaviour));

        private readonly ICurrentTabViewModelService _currentTabViewModelService;
        private readonly Func<Type> _getDataContextType;
        private readonly IKeyboardUIThreadEventsSource _keyboardUIThreadEventsSource;
        private readonly AppCompatTextView _noItemsTextView;

        public FixNoItemsTextViewOnKeyboardShownBehaviour(
            Func<Type> getDataContextType,
            AppCompatTextView noItemsTextView,
            IKeyboardUIThreadEventsSource keyboardUIThreadEventsSource,
            ICurrentTabViewModelService currentTabViewModelService)
        {
            _keyboardUIThreadEventsSource = keyboardUIThreadEventsSource;
            _currentTabViewModelService = currentTabViewModelService;
            _getDataContextType = getDataContextType;
            _noItemsTextView = noItemsTextView;
            _keyboardUIThreadEventsSource.KeyboardWillShowWithHeight += OnKeyboardWillBeShown;
            _keyboardUIThreadEventsSource.KeyboardWillHide += OnKeyboardWillHide;
        }

        /// <summary>
        /// Compares types, not instances; if the owner reports null and there is no current tab,
        /// both sides are null and the check is true.
        /// </summary>
        private bool IsAttachedTabVisibleToUser => _getDataContextType() == _currentTabViewModelService.CurrentTabViewModel?.GetType();

        private void OnKeyboardWillHide()
        {
            if (IsAttachedTabVisibleToUser)
            {
                // A zero keyboard height restores the margin to the base dimension alone.
                RefreshNoItemsTextBottomMargin(0);
            }
        }

        private void OnKeyboardWillBeShown(float keyboardHeight)
        {
            if (IsAttachedTabVisibleToUser)
            {
                RefreshNoItemsTextBottomMargin(keyboardHeight);
            }
        }

        /// <summary>
        /// The margin is the dimension in pixels plus the keyboard height, truncated to int: a base
        /// of 24 and a keyboard of 800.5 give 824. Only FrameLayout parameters are adjusted;
        /// anything else is just logged.
        /// </summary>
        private void RefreshNoItemsTextBottomMargin(float bottomMargin)
        {
            if (_noItemsTextView.LayoutParameters is Android.Widget.FrameLayout.LayoutParams frameLayout)
            {
                frameLayout.BottomMargin = (int)(ApplicationContext.Instance.Resources.GetDimension(Resource.Dimension.strategy_provider_no_item_text_container_margin_bottom) + bottomMargin);
            }
            else
            {
                _logger.Error("Expected proper parent layout cast. Was not LinearLayout or FrameLayout");
            }
        }

        /// <summary>
        /// The factory comes from the container and supplies the keyboard source and tab service;
        /// the returned object keeps its subscriptions until disposed.
        /// </summary>
        public static IDisposable Attach(Func<Type> getDataContextType, AppCompatTextView noItemsTextView)
        {
            return Resolver.Instance.Resolve<IFactory<Func<Type>, AppCompatTextView, FixNoItemsTextViewOnKeyboardShownBehaviour>>().Create(getDataContextType, noItemsTextView);
        }

        public void Dispose()
        {
            _keyboardUIThreadEventsSource.KeyboardWillShowWithHeight -= OnKeyboardWillBeShown;
            _keyboardUIThreadEventsSource.KeyboardWillHide -= OnKeyboardWillHide;
        }
    }
}
