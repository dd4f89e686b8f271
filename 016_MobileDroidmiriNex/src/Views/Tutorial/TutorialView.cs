/*
 * Overlay that runs the tutorial on top of the app. It hosts either the start step view or the
 * regular step view, draws frames around the app views the current step points at, and decides
 * which touches pass through to them. When the step view model changes, it waits and scrolls if
 * the services require it, collects the step's highlighted views, turns them into screen
 * rectangles and redraws. Global-layout callbacks from those views recompute the rectangles when
 * they move. The wait and scroll services exist only after OnLayoutReady finishes; before that,
 * their null checks skip both steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Mobile.Domain.Application;
using Mobile.Domain.Tutorial;
using MvvmCross.Binding;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.Tutorial.Models;
using Mobile.Droid.miriNex.Views.Tutorial.Utilities;
using Com.Airbnb.Lottie;
using Core.Framework.Extension.Extensions;
using MvvmCross.Platform.Converters;
using Mobile.Droid.Infrastructure.Navigation;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Tutorial;
using Mobile.ViewModels.Tutorial.StepViewModels;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
    [Register("mirinex.TutorialView")]
    public class TutorialView : BindableConstraintView<TutorialView, ITutorialViewModel>, ViewTreeObserver.IOnGlobalLayoutListener
    {
        /// <summary>
        /// Backing field for the bound step view model; its State.TutorialStep selects which views
        /// get highlighted.
        /// </summary>
        private ITutorialStepViewModel _contentDataContext;
        /// <summary>
        /// Token of the latest highlight run. It is replaced on every step change and cancelled on
        /// dispose.
        /// </summary>
        private IPrivateCancellationToken _privateCancellationToken;
        private ScrollIfNeededService _scrollIfNeededService;
        private WaitForTutorialIfNeededService _waitForTutorialIfNeededService;

        /// <summary>
        /// Views the current step refers to. Layout listeners are added and removed by walking this
        /// list, so ScrollAndRefreshScreenHighlightedItems unsubscribes before the list is
        /// refilled.
        /// </summary>
        private readonly IList<HighlightedItem> _highlightedItems = new List<HighlightedItem>();

        private readonly Lazy<IPrivateCancellationTokenFactory> _privateCancellationTokenFactoryLazy =
            new Lazy<IPrivateCancellationTokenFactory>(() => RootResolver.Instance
                .Resolve<IPrivateCancellationTokenFactory>());

        /// <summary>
        /// Screen-space rectangles derived from _highlightedItems. Draw paints them as frames, and
        /// OnTouchEvent treats them as areas where touches pass through.
        /// </summary>
        private readonly IList<ScreenHighlightedItem> _screenHighlightedItems = new List<ScreenHighlightedItem>();

        public TutorialView(Context context)
            : base(context)
        {
        }

        public TutorialView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior
        {
            get { return true; }
        }

        protected override int LayoutId => Resource.Layout.layout_tutorial_view;

        [UsedImplicitly]
        public ITutorialStepViewModel ContentDataContext
        {
            get { return _contentDataContext; }
            set
            {
                // Assigning the same instance again is ignored, so the highlight run does not
                // restart.
                if (_contentDataContext == value)
                    return;

                _contentDataContext = value;

                // A null step drops every highlight and redraws without frames; no wait or scroll
                // happens.
                if (_contentDataContext == null)
                {
                    _highlightedItems.Clear();
                    _screenHighlightedItems.Clear();
                    Invalidate();
                    return;
                }

                ScrollAndRefreshScreenHighlightedItems();
            }
        }

        [UsedImplicitly]
        public bool HandleEvents { get; set; }

        [UsedImplicitly]
        public ICommand ClickCommand { get; set; }

        /// <summary>
        /// Invoked when a highlighted view's tree lays out again, so the frames follow views that
        /// move or resize.
        /// </summary>
        public void OnGlobalLayout()
        {
            RefreshScreenHighlightedItems();
        }

        protected override async void OnLayoutReady()
        {
            base.OnLayoutReady();

            // ViewGroups skip drawing their own content by default; clearing this flag makes the
            // overridden Draw run so the frames get painted.
            SetWillNotDraw(false);

            // Service creation waits for the container to finish initializing. Both services
            // receive the main activity's tutorial fragment adapter, or null when the context is
            // not a MainActivity.
            await Resolver.Instance.InitializedTask;
            var fragmentManagerAdapter = (Context as MainActivity)?.FragmentManagerAdapterForTutorial;
            _waitForTutorialIfNeededService = Resolver.Instance
                .Resolve<IFactory<IFragmentManagerAdapter, WaitForTutorialIfNeededService>>()
                .Create(fragmentManagerAdapter);
            _scrollIfNeededService = Resolver.Instance
                .Resolve<IFactory<IFragmentManagerAdapter, ScrollIfNeededService>>()
                .Create(fragmentManagerAdapter);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e == null)
                return false;

            // Returning true consumes the touch, and returning false lets it reach the views
            // underneath. While HandleEvents is off, every touch is swallowed.
            if (!HandleEvents)
                return true;

            // A step ClickCommand takes priority: every touch event runs it and is consumed, even
            // inside a highlighted area.
            var clickCommand = ClickCommand;
            if (clickCommand != null)
            {
                clickCommand.Execute(null);
                return true;
            }

            var x = e.GetX();
            var y = e.GetY();

            // Example: with HandleEvents on and no ClickCommand, a touch at (120, 300) inside a
            // highlighted rectangle returns false and reaches the highlighted control. A touch
            // outside every rectangle is swallowed.
            foreach (var screenHighlightedItem in _screenHighlightedItems)
                if (screenHighlightedItem.Contains(x, y))
                    return false;

            return true;
        }

        /// <summary>
        /// Each call cancels the previous run's token, so a step change during an await drops the
        /// older wait or scroll. That older run stops when it resumes, so it never overwrites a
        /// newer step.
        /// </summary>
        private async void ScrollAndRefreshScreenHighlightedItems()
        {
            _privateCancellationToken?.Cancel();
            _privateCancellationToken = _privateCancellationTokenFactoryLazy.Value.Create();
            var cancellationToken = _privateCancellationToken;

            // Listeners are removed before the item list can change. Old frames are erased at
            // once, so they do not linger while waiting or scrolling.
            UnsubscribeFromLayoutChange();
            ClearScreen();

            var step = _contentDataContext?.State.TutorialStep;
            if (step.HasValue)
            {
                if (_waitForTutorialIfNeededService != null)
                    await _waitForTutorialIfNeededService.WaitIfNeeded(step.Value, cancellationToken.PublicToken);
                if (cancellationToken.IsCanceled)
                    return;

                if (_scrollIfNeededService != null)
                    await _scrollIfNeededService.ScrollIfNeeded(step.Value, cancellationToken.PublicToken);
                if (cancellationToken.IsCanceled)
                    return;

                PrepareHighlightedItems(step.Value);
            }

            // This runs even when there is no step, using whatever _highlightedItems already
            // holds. Subscribing comes last, so layout callbacks are registered for the final
            // list.
            RefreshScreenHighlightedItems();

            SubscribeToLayoutChange();
        }

        private void SubscribeToLayoutChange()
        {
            foreach (var highlightedItem in _highlightedItems)
                highlightedItem.Item?.ViewTreeObserver?.AddOnGlobalLayoutListener(this);
        }

        private void UnsubscribeFromLayoutChange()
        {
            foreach (var highlightedItem in _highlightedItems)
                highlightedItem.Item?.ViewTreeObserver?.RemoveOnGlobalLayoutListener(this);
        }

        private void ClearScreen()
        {
            _screenHighlightedItems.Clear();
            Invalidate();
        }

        private void PrepareHighlightedItems(TutorialStep step)
        {
            _highlightedItems.Clear();
            // The context is cast to MainActivity, which yields null for any other context.
            _highlightedItems.AddRange(HighlightedItemsProvider.Get(step, Context as MainActivity));
        }

        private void RefreshScreenHighlightedItems()
        {
            // The rectangles are rebuilt from scratch on each call. Items whose view has no usable
            // screen position yield null and are dropped.
            _screenHighlightedItems.Clear();

            foreach (var highlightedItem in _highlightedItems)
            {
                if (CheckVisibilityIfNeeded(highlightedItem))
                    continue;

                var screenHighlightedItem = highlightedItem.ToScreenHighlightedItem(Context);
                if (screenHighlightedItem != null)
                    _screenHighlightedItems.Add(screenHighlightedItem);
            }

            Invalidate();
        }

        /// <summary>
        /// True means skip. Example: a Gone view with CheckVisibility true is skipped, while the
        /// same view with CheckVisibility false still goes to ToScreenHighlightedItem. A null Item
        /// counts as not visible.
        /// </summary>
        private static bool CheckVisibilityIfNeeded(HighlightedItem highlightedItem)
        {
            var isVisible = highlightedItem.Item?.Visibility == ViewStates.Visible;
            return !isVisible && highlightedItem.CheckVisibility;
        }

        public override void Draw(Canvas canvas)
        {
            // Frames are painted before base.Draw, so child views such as the step view are drawn
            // over them.
            canvas?.DrawFrameAroundHighlightedItems(_screenHighlightedItems, Context);

            base.Draw(canvas);
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TutorialView, ITutorialViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // ClickCommand binds through TutorialStepViewModel, so it reads as null while no step
            // view model is set. Each child view is visible only when its own view model is
            // non-null, and it gets that view model as its data context.
            bindingSet.BindProperty(this, v => v.ContentDataContext, vm => vm.TutorialStepViewModel)
                .BindProperty(this, v => v.HandleEvents, vm => vm.HandleEvents)
                .BindProperty(this, v => v.ClickCommand, vm => vm.TutorialStepViewModel.ClickCommand)
                .BindVisibility(SpaceForBalanceLine, vm => vm.ShowBalanceLine)
                .BindVisibility(TutorialStepView, vm => vm.TutorialStepViewModel, NullToGoneNotNullToVisibleConverter.Instance)
                .BindVisibility(TutorialStartStepView, vm => vm.StartStepViewModel, NullToGoneNotNullToVisibleConverter.Instance)
                .BindDataContext(TutorialStepView, vm => vm.TutorialStepViewModel)
                .BindDataContext(TutorialStartStepView, vm => vm.StartStepViewModel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancelling makes a pending highlight run return at its next check instead of
                // touching the disposed view. Removing the listeners stops the highlighted views'
                // trees from calling back into it.
                if (_privateCancellationToken != null && !_privateCancellationToken.IsCanceled)
                    _privateCancellationToken.Cancel();

                UnsubscribeFromLayoutChange();
            }

            base.Dispose(disposing);
        }

        #region Private members
        private TutorialStepView TutorialStepView => FindViewById<TutorialStepView>(Resource.Id.tutorialStepView);
        
        private TutorialStartStepView TutorialStartStepView => FindViewById<TutorialStartStepView>(Resource.Id.tutorialStartStepView);
        
        private Space SpaceForBalanceLine => FindViewById<Space>(Resource.Id.spaceForBalanceLine);
        #endregion
    }
}
