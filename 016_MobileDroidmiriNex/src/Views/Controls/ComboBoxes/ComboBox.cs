/*
 * A custom Android drop-down control that shows the chosen item inline and opens a modal
 * ListPopupWindow listing the adapter's items. Construction reads the XML attributes, inflates the
 * layout, builds the popup and subscribes to adapter item clicks and to application deactivation.
 * A click on the content opens the popup and highlights the current item. Picking an item maps its
 * index into ItemsSource, sets SelectedItem, which rebuilds the inline view and raises
 * SelectedItemChanged, and then closes the popup. Attaching to a window wires the click handler
 * and arrow, and detaching unwires them and dismisses the popup.
 */
using System;
using System.Collections;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Application;
using MvvmCross.Binding.ExtensionMethods;
using Mobile.Domain.Application;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
    /// <summary>
    /// Exposes the class under this Java name so layout XML can refer to it.
    /// </summary>
    [Register("mirinex.ComboBox")]
    public class ComboBox : FrameLayout
    {
        /// <summary>
        /// Used only by SetupFullScreenDialog. On a 1080x1920 display the popup becomes 918x1632,
        /// shifted by -960 vertically and -70 horizontally.
        /// </summary>
        private const double HorizontalOffsetCoefficient = 0.065;
        private const double VerticalOffsetCoefficient = 0.5;
        private const double FullscreenPaddingCoefficient = 0.15;

        private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;

        private GravityFlags _arrowImageViewGravity;
        private float? _dropDownWidth;
        private bool _occupyAllWidthSpaceWithSpacer;
        private object _selectedItem;
        private int _selectedTemplateId;
        private BaseListItemView _selectedView;
        private bool _useFullScreenDialog;
        private bool _useWhiteDropDownArrow;

        protected ListPopupWindow ListPopupWindow;

        /// <summary>
        /// Constructor used by layout inflation; it supplies a default adapter.
        /// </summary>
        public ComboBox(Context context, IAttributeSet attrs)
            : this(context, attrs, new ComboBoxAdapter(context))
        {
            _logger.Info("ComboBox ctor1");
        }

        /// <summary>
        /// ProcessAttributes must run first because SetupWidth, SetupPopup and the adapter's item
        /// template all depend on the flags it reads. The popup must also exist before SetAdapter
        /// is called on it.
        /// </summary>
        protected ComboBox(Context context, IAttributeSet attrs, ComboBoxAdapter adapter)
            : base(context, attrs)
        {
            _logger.Info("ComboBox ctor2 started");
            Adapter = adapter;
            Adapter.ItemIndexClicked += AdapterOnItemIndexClicked;
            ProcessAttributes(context, attrs);
            LayoutInflater.From(Context).Inflate(Resource.Layout.combo_box, this, true);
            SetupWidth();
            SetupPopup(context, attrs);
            ListPopupWindow.SetAdapter(Adapter);
            _foregroundUIThreadApplicationState = RootResolver.Instance.Resolve<IForegroundUIThreadApplicationState>();
            // Closes the popup when the application is deactivated; the subscription is removed in
            // OnDetachedFromWindow.
            _foregroundUIThreadApplicationState.Deactivated += OnApplicationStateDeactivated;
            _logger.Info("ComboBox ctor2 finished");
        }

        /// <summary>
        /// Java-side constructor; it assigns no adapter, popup or application-state service.
        /// </summary>
        protected ComboBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _logger.Info("ComboBox ctor3");
        }

        public ComboBoxAdapter Adapter { get; }

        [UsedImplicitly]
        public object SelectedItem
        {
            get => _selectedItem;
            set
            {
                // For object, == compares references, so an equal but distinct instance still
                // counts as a change.
                if (_selectedItem == value)
                {
                    return;
                }

                InstanceLog($"Set SelectedItem to {value.ToStringOrNullValue("<NULL>")}");
                _selectedItem = value;
                // On null the view is not rebuilt, so the previous view stays and only its
                // DataContext becomes null.
                CreateSelectedViewIfNeeded();
                if (_selectedView != null)
                {
                    _selectedView.DataContext = _selectedItem;
                }

                // Raised only after the inline view shows the new item.
                SelectedItemChanged?.Raise(null);
            }
        }

        [UsedImplicitly]
        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set
            {
                InstanceLog($"Set ItemsSource to {value.ToStringOrNullValue("<NULL>")}");
                // Replacing the items does not change SelectedItem.
                Adapter.ItemsSource = value;
            }
        }

        private void OnApplicationStateDeactivated() => ClosePopupIfShown();

        private void SetupWidth()
        {
            // The spacer is made visible only when occupyAllWidth is true; otherwise it keeps its
            // layout visibility.
            if (_occupyAllWidthSpaceWithSpacer)
            {
                Spacer.Visibility = true.ToViewState();
            }
        }

        [UsedImplicitly]
        public event EventHandler SelectedItemChanged;
        /// <summary>
        /// The white tint applies only when hasWhiteArrow is set, but the gravity is applied on
        /// every call.
        /// </summary>
        private void SetupDropDownArrow()
        {
            if (_useWhiteDropDownArrow)
            {
                ImageViewCompat.SetImageTintList(ArrowImageView, ColorStateList.ValueOf(Color.White));
                ArrowImageView.SetNonTransparent(Context);
            }

            ArrowImageView.UpdateGravity(_arrowImageViewGravity);
        }

        private void SetupPopup(Context context, IAttributeSet attrs)
        {
            ListPopupWindow =
                new ListPopupWindow(Context, attrs)
                {
                    AnchorView = this,
                    Modal = true,
                    PromptPosition = ListPopupWindow.PositionPromptAbove
                };
            // An explicit dropDownWidth is set first, so useFullScreen overrides it when both are
            // given.
            if (_dropDownWidth.HasValue)
            {
                ListPopupWindow.Width = (int)_dropDownWidth.Value;
            }

            // The handler removes itself, so only the first dismissal is logged.
            ListPopupWindow.DismissEvent += ListPopupWindowOnDismiss;
            ListPopupWindow.SetBackgroundDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.pp_popup_background));
            if (_useFullScreenDialog)
            {
                SetupFullScreenDialog();
            }
        }

        private void SetupFullScreenDialog()
        {
            // Uses whole-display metrics, not the size of this view's window.
            var displayHeight = global::Android.Content.Res.Resources.System.DisplayMetrics.HeightPixels;
            var displayWidth = global::Android.Content.Res.Resources.System.DisplayMetrics.WidthPixels;
            ListPopupWindow.Width = (int)(displayWidth * (1 - FullscreenPaddingCoefficient));
            ListPopupWindow.Height = (int)(displayHeight * (1 - FullscreenPaddingCoefficient));

            ListPopupWindow.VerticalOffset = (int)(0 - displayHeight * VerticalOffsetCoefficient);
            ListPopupWindow.HorizontalOffset = (int)(0 - displayWidth * HorizontalOffsetCoefficient);
        }

        private void ProcessAttributes(Context context, IAttributeSet attrs)
        {
            using (var array = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ComboBox))
            {
                // A missing template attribute yields 0.
                Adapter.ItemTemplateId = array.GetResourceId(Resource.Styleable.ComboBox_itemTemplate, 0);
                _selectedTemplateId = array.GetResourceId(Resource.Styleable.ComboBox_selectedItemTemplate, 0);
                _arrowImageViewGravity = GravityFlagsParser.Parse(array.GetString(Resource.Styleable.ComboBox_arrowGravity));
                _useWhiteDropDownArrow = array.GetBoolean(Resource.Styleable.ComboBox_hasWhiteArrow, false);
                // Null when the attribute is absent, leaving the popup's default width.
                _dropDownWidth = array.GetNullableFloatDimension(Resource.Styleable.ComboBox_dropDownWidth);
                _useFullScreenDialog = array.GetBoolean(Resource.Styleable.ComboBox_useFullScreen, false);
                _occupyAllWidthSpaceWithSpacer = array.GetBoolean(Resource.Styleable.ComboBox_occupyAllWidth, false);
            }
        }

        private void ListPopupWindowOnDismiss(object sender, EventArgs e)
        {
            InstanceLog("ListPopupWindowOnDismiss");
            ListPopupWindow.DismissEvent -= ListPopupWindowOnDismiss;
        }

        /// <summary>
        /// Prefixes the hash code so log lines from different instances can be told apart.
        /// </summary>
        private void InstanceLog(string message)
        {
            _logger.Info(
                $"{GetHashCode()} {message}");
        }

        private void AdapterOnItemIndexClicked(int itemIndex)
        {
            InstanceLog($"item clicked, index: {itemIndex}");
            SetSelectedItem(itemIndex);
            ClosePopupIfShown();
        }

        /// <summary>
        /// ElementAt walks the sequence; the position must be below the item count or it throws.
        /// </summary>
        private void SetSelectedItem(int position)
        {
            SelectedItem = ItemsSource.OfType<object>().ElementAt(position);
        }

        protected void ClosePopupIfShown()
        {
            InstanceLog("ClosePopupIfShown");
            if (!ListPopupWindow.IsShowing)
            {
                return;
            }

            InstanceLog("Popup is shown, dismissing");
            ListPopupWindow.Dismiss();
        }

        /// <summary>
        /// Ignored while disabled or while the popup is already open.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            if (!Enabled || ListPopupWindow.IsShowing)
            {
                return;
            }

            InstanceLog("OnClick started");
            ListPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
            _logger.Info($"ShowPopup");
            ListPopupWindow.Show();
            // Show comes first because the popup's ListView is only available once it is shown.
            ListPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;
            var selectedPosition = ItemsSource.GetPosition(SelectedItem);
            InstanceLog(
                $"{nameof(selectedPosition)} = {selectedPosition}, SelectedItem = {SelectedItem.ToStringOrNullValue("<NULL>")}");
            // Negative positions are skipped, leaving the list with no highlighted item.
            if (selectedPosition >= 0)
            {
                ListPopupWindow.SetSelection(selectedPosition);
            }

            InstanceLog("OnClick finished");
        }

        /// <summary>
        /// The selected view is built before base attach. The click handler added here is removed
        /// in OnDetachedFromWindow, so attach and detach stay paired.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            InstanceLog("OnAttachedToWindow started");
            CreateSelectedViewIfNeeded();
            base.OnAttachedToWindow();
            Content.Click += OnClick;
            SetupDropDownArrow();
            InstanceLog("OnAttachedToWindow finished");
        }

        /// <summary>
        /// Builds a new view on each call and replaces whatever the container held.
        /// </summary>
        private void CreateSelectedViewIfNeeded()
        {
            if (SelectedItem == null)
            {
                return;
            }

            _selectedView = Adapter.CreateSelectedItemView(SelectedItem, SelectedItemContainer, _selectedTemplateId);
            SelectedItemContainer.RemoveAllViews();
            SelectedItemContainer.AddView(_selectedView.Content);
        }

        protected override void OnDetachedFromWindow()
        {
            InstanceLog("OnDetachedFromWindow started");
            ClosePopupIfShown();
            Content.Click -= OnClick;
            _foregroundUIThreadApplicationState.Deactivated -= OnApplicationStateDeactivated;
            ListPopupWindow.Dismiss();
            base.OnDetachedFromWindow();
            InstanceLog("OnDetachedFromWindow finished");
        }

        /// <summary>
        /// Each access performs a fresh FindViewById lookup in the inflated layout.
        /// </summary>
        private ConstraintLayout Content => FindViewById<ConstraintLayout>(Resource.Id.content);
        private FrameLayout SelectedItemContainer => FindViewById<FrameLayout>(Resource.Id.selectedItemContainer);
        private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.arrowImageView);
        private View Spacer => FindViewById<View>(Resource.Id.spacer);

        /// <summary>
        /// One logger is shared by all instances.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ComboBox));
    }
}
