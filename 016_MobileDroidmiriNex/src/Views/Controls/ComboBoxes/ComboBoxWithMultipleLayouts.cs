/*
 * Implements a combo box that shows the current selection in one layout and opens a modal list
 * popup whose rows can use a different layout per item. Layout attributes are read first, then the
 * content is inflated and the popup is built. Item views, row templates and the item list all live
 * in a ComboBoxWithMultipleLayoutsAdapter that feeds the popup. Tapping the content opens the
 * popup; a row tap comes back from the adapter as an index, which becomes SelectedItem, and the
 * selected view is rebuilt for it. Attach and detach pair up the click and adapter subscriptions,
 * and the popup is closed on detach and when the app's foreground state is deactivated.
 */
using System;
using System.Collections;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using Core.Framework.Extension;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Application;
using MvvmCross.Binding.ExtensionMethods;
using JetBrains.Annotations;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    [Register("ctrader.ComboBoxWithMultipleLayouts")]
    public class ComboBoxWithMultipleLayouts : FrameLayout
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ComboBoxWithMultipleLayouts));

        /// <summary>
        /// This and the two coefficients below are fractions of the screen size, used only by
        /// SetupFullScreenDialog; worked numbers are given there.
        /// </summary>
        private const double HorizontalOffsetCoefficient = 0.065;
        
        // Offset the spinner from the center
        private const double VerticalOffsetCoefficient = 0.5;
        
        // Padding for fullscreen spinner
        private const double FullscreenPaddingCoefficient = 0.15;

        /// <summary>
        /// Resolved from the root container in the constructor. Its Deactivated event closes the
        /// popup if it is open.
        /// </summary>
        private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;

        /// <summary>
        /// Created in SetupPopup, anchored to this view and fed by Adapter.
        /// </summary>
        protected ListPopupWindow ListPopupWindow;

        private GravityFlags _arrowImageViewGravity;
        private float? _dropDownWidth;
        private bool _occupyAllWidthSpaceWithSpacer;
        private object _selectedItem;
        private int _selectedTemplateId;
        private BaseListItemView _selectedView;
        private bool _useFullScreenDialog;
        private bool _useWhiteDropDownArrow;

        /// <summary>
        /// Inflation constructor: hands a new adapter on the same context to the main constructor.
        /// </summary>
        public ComboBoxWithMultipleLayouts(Context context, IAttributeSet attrs)
            : this(context, attrs, new ComboBoxWithMultipleLayoutsAdapter(context))
        {
            _logger.Info("ComboBoxWithMultipleLayouts ctor1");
        }

        /// <summary>
        /// Order matters: attributes must be read before SetupWidth and SetupPopup, which use the
        /// fields they fill, and the layout must be inflated before SetupWidth looks up the spacer.
        /// </summary>
        protected ComboBoxWithMultipleLayouts(Context context, IAttributeSet attrs, ComboBoxWithMultipleLayoutsAdapter adapter)
            : base(context, attrs)
        {
            _logger.Info("ComboBoxWithMultipleLayouts ctor2 started");
            Adapter = adapter;

            ProcessAttributes(context, attrs);
            
            LayoutInflater.From(Context).Inflate(Resource.Layout.ComboBoxWithMultipleLayouts, this, true);
            SetupWidth();
            SetupPopup(context, attrs);

            ListPopupWindow.SetAdapter(Adapter);
            
            _foregroundUIThreadApplicationState = RootResolver.Instance.Resolve<IForegroundUIThreadApplicationState>();
            _foregroundUIThreadApplicationState.Deactivated += OnApplicationStateDeactivated;
            _logger.Info("ComboBoxWithMultipleLayouts ctor2 finished");
        }

        /// <summary>
        /// Only logs: none of the setup in the main constructor runs, so Adapter, the popup and the
        /// app-state subscription stay unset on an instance built this way.
        /// </summary>
        protected ComboBoxWithMultipleLayouts(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _logger.Info("ComboBoxWithMultipleLayouts ctor3");
        }

        public ComboBoxWithMultipleLayoutsAdapter Adapter { get; }

        public IExtendedTemplateSelectorForComboBox ItemTemplateSelector
        {
            get => Adapter.ItemTemplateSelector;
            set => Adapter.ItemTemplateSelector = value;
        }

        public object SelectedItem
        {
            get => _selectedItem;
            [UsedImplicitly]
            set
            {
                // This is a reference comparison on object, so an equal but distinct instance
                // still counts as a change and rebuilds the selected view.
                if (_selectedItem == value)
                    return;

                InstanceLog($"Set SelectedItem to {value.ToStringOrNullValue()}");

                _selectedItem = value;

                // When the new value is null nothing is rebuilt, so the previous view stays and
                // only gets a null DataContext below. For example, going from item A to null
                // leaves A's view in place with an empty binding.
                CreateSelectedViewIfNeeded();

                if (_selectedView != null)
                    _selectedView.DataContext = _selectedItem;

                SelectedItemChanged?.Raise();
            }
        }
        
        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            [UsedImplicitly]
            set
            {
                InstanceLog($"Set ItemsSource to {value.ToStringOrNullValue()}");

                Adapter.ItemsSource = value;
            }
        }

        private void OnApplicationStateDeactivated()
        {
            ClosePopupIfShown();
        }
        
        /// <summary>
        /// The spacer is shown only when the attribute asks for it; otherwise its visibility stays
        /// as inflated.
        /// </summary>
        private void SetupWidth()
        {
            if (!_occupyAllWidthSpaceWithSpacer)
                return;
            
            Spacer.Visibility = true.ToViewState();
        }
        
        [UsedImplicitly]
        public event EventHandler SelectedItemChanged;

        /// <summary>
        /// Runs from OnAttachedToWindow. The white tint is applied only when its attribute is set,
        /// while the gravity from the attributes is always applied.
        /// </summary>
        private void SetupDropDownArrow()
        {
            if (_useWhiteDropDownArrow)
            {
                ImageViewCompat.SetImageTintList(ArrowImageView, ColorStateList.ValueOf(global::Android.Graphics.Color.White));
                ArrowImageView.SetNonTransparent(Context);
            }

            ArrowImageView.UpdateGravity(_arrowImageViewGravity);
        }
        
        private void SetupPopup(Context context, IAttributeSet attrs)
        {
            // Create the list popup window
            ListPopupWindow = new ListPopupWindow(Context, attrs)
            {
                AnchorView = this, Modal = true, PromptPosition = ListPopupWindow.PositionPromptAbove
            };

            // Sets an explicit popup width from the attributes. When the full-screen setup also
            // runs, it replaces this width.
            if (_dropDownWidth != null)
                ListPopupWindow.Width = (int)_dropDownWidth;

            ListPopupWindow.DismissEvent += ListPopupWindowOnDismiss;

            ListPopupWindow.SetBackgroundDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.DialogBackgroundDialog));

            if (_useFullScreenDialog)
                SetupFullScreenDialog();
        }
        
        /// <summary>
        /// Sizes the popup to 85% of the display and shifts it up and left from the anchor. On a
        /// 1080x2400 display this gives width 918, height 2040, a vertical offset of -1200 and a
        /// horizontal offset of -70 (1080 x 0.065 = 70.2, truncated).
        /// </summary>
        private void SetupFullScreenDialog()
        {
            var height = Resources.System.DisplayMetrics.HeightPixels;
            var width = Resources.System.DisplayMetrics.WidthPixels;
            
            ListPopupWindow.Width = (int)(width * (1 - FullscreenPaddingCoefficient));
            ListPopupWindow.Height = (int)(height * (1 - FullscreenPaddingCoefficient));
            ListPopupWindow.VerticalOffset = (int)(-height * VerticalOffsetCoefficient);
            ListPopupWindow.HorizontalOffset = (int)(-width * HorizontalOffsetCoefficient);
        }
        
        /// <summary>
        /// Reads all six attributes into fields. Missing ones fall back to template id 0, false
        /// flags and a null width, and the using block releases the typed array afterwards.
        /// </summary>
        private void ProcessAttributes(Context context, IAttributeSet attrs)
        {
            using (var styledAttributes = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ComboBoxWithMultipleLayouts))
            {
                _selectedTemplateId = styledAttributes.GetResourceId(Resource.Styleable.ComboBoxWithMultipleLayouts_selectedItemLayoutId, 0);
                _arrowImageViewGravity = GravityFlagsParser.Parse(styledAttributes.GetString(Resource.Styleable.ComboBoxWithMultipleLayouts_arrowImageViewGravity));
                _useWhiteDropDownArrow = styledAttributes.GetBoolean(Resource.Styleable.ComboBoxWithMultipleLayouts_useWhiteDropDownArrow, false);
                _dropDownWidth = styledAttributes.GetNullableFloatDimension(Resource.Styleable.ComboBoxWithMultipleLayouts_popupWidth);
                _useFullScreenDialog = styledAttributes.GetBoolean(Resource.Styleable.ComboBoxWithMultipleLayouts_useFullScreenDialog, false);
                _occupyAllWidthSpaceWithSpacer = styledAttributes.GetBoolean(Resource.Styleable.ComboBoxWithMultipleLayouts_occupyAllWidthSpaceWithSpacer, false);
            }
        }
        
        private void ListPopupWindowOnDismiss(object sender, EventArgs e)
        {
            InstanceLog("ListPopupWindowOnDismiss");
            ListPopupWindow.DismissEvent -= ListPopupWindowOnDismiss;
        }
        
        /// <summary>
        /// The hash-code prefix tells apart the log lines of several combo boxes on screen at once.
        /// </summary>
        private void InstanceLog(string message)
        {
            _logger.Info($"{this.GetHashCode()} {message}");
        }

        /// <summary>
        /// Raised by the adapter when a clickable row is tapped; the index is that row's position
        /// in the popup list.
        /// </summary>
        private void AdapterOnItemIndexClicked(int itemIndex)
        {
            InstanceLog($"item clicked, index: {itemIndex}");

            SetSelectedItem(itemIndex);
            ClosePopupIfShown();
        }

        /// <summary>
        /// Walks ItemsSource in order to reach the item at that position; a position outside the
        /// source makes ElementAt throw.
        /// </summary>
        private void SetSelectedItem(int position)
        {
            SelectedItem = ItemsSource.OfType<object>().ElementAt(position);
        }

        protected void ClosePopupIfShown()
        {
            InstanceLog("ClosePopupIfShown");

            // Returning early when nothing is shown lets click handling, detach and app
            // deactivation all call this in any state.
            if (!ListPopupWindow.IsShowing)
            {
                return;
            }
            InstanceLog("Popup is shown, dismissing");

            ListPopupWindow.Dismiss();
        }
        
        private void OnClick(object sender, EventArgs e)
        {
            // Taps are ignored while the control is disabled or the popup is already open, so
            // repeated taps never show it twice.
            if (!Enabled || ListPopupWindow.IsShowing)
                return;

            InstanceLog("OnClick started");

            // NotNeeded means the popup does not need the input method and may be laid over the
            // soft keyboard.
            ListPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;

            _logger.Info("ShowPopup");
            ListPopupWindow.Show();
            // The popup's list view only exists once the popup is shown, which is why the choice
            // mode is set after Show.
            ListPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;

            var selectedPosition = ItemsSource.GetPosition(SelectedItem);
            InstanceLog($"{nameof(selectedPosition)} = {selectedPosition}, {nameof(SelectedItem)} = {SelectedItem.ToStringOrNullValue()}");
            
            // A negative position, as for a null selection or an item not in the source, leaves
            // the list with no highlighted row.
            if (selectedPosition >= 0)
                ListPopupWindow.SetSelection(selectedPosition);
            
            InstanceLog("OnClick finished");
        }

        protected override void OnAttachedToWindow()
        {
            InstanceLog("OnAttachedToWindow started");
            // Rebuilding here, as well as in the SelectedItem setter, restores the selected view
            // and the content click that detach removed.
            CreateSelectedViewIfNeeded();
            base.OnAttachedToWindow();

            SetupDropDownArrow();

            // Subscribed on attach and removed on detach, so each attach and detach cycle leaves
            // exactly one handler.
            Adapter.ItemIndexClicked += AdapterOnItemIndexClicked;
            InstanceLog("OnAttachedToWindow finished");
        }

        private void CreateSelectedViewIfNeeded()
        {
            // Content always holds exactly one OnClick subscription, so the popup can be opened
            // even with no selection; with no selection there is no selected view to build.
            Content.Click -= OnClick;
            Content.Click += OnClick;
            if (SelectedItem == null)
                return;
            
            // Each call inflates a new view for the item and swaps it in as the container's only
            // child.
            _selectedView = Adapter.CreateSelectedItemView(SelectedItem, SelectedItemContainer, _selectedTemplateId);
            SelectedItemContainer.RemoveAllViews();
            SelectedItemContainer.AddView(_selectedView.Content);
        }

        protected override void OnDetachedFromWindow()
        {
            InstanceLog("OnDetachedFromWindow started");

            // Closes the popup before the subscriptions are dropped; the Dismiss call below then
            // runs without checking.
            ClosePopupIfShown();

            Content.Click -= OnClick;
            _foregroundUIThreadApplicationState.Deactivated -= OnApplicationStateDeactivated;
            
            Adapter.ItemIndexClicked -= AdapterOnItemIndexClicked;
            ListPopupWindow.Dismiss();

            base.OnDetachedFromWindow();
            InstanceLog("OnDetachedFromWindow finished");
        }
        
        /// <summary>
        /// These look up the inflated children on every access rather than caching them.
        /// </summary>
        private ConstraintLayout Content => FindViewById<ConstraintLayout>(Resource.Id.content);
        private FrameLayout SelectedItemContainer => FindViewById<FrameLayout>(Resource.Id.selectedItemContainer);
        private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.arrowImageView);
        private View Spacer => FindViewById<View>(Resource.Id.spacer);
    }
}
