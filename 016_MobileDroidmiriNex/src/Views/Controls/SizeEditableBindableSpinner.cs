/*
 * Combines a labelled text field with a drop-down list popup. The user can type into the field, or
 * tap the label or arrow to pick from the list, and the picked item's text replaces the field's
 * text. The popup is anchored to this control and fed by a BindableSpinnerAdapter, whose
 * ItemsSource can be parked while the popup is open and applied when it closes. Handlers are
 * hooked in OnAttachedToWindow and unhooked in OnDetachedFromWindow. A detached flag stops the
 * popup from opening afterwards. TextChanged is re-raised from the inner field, except while the
 * text ends in the decimal separator.
 */
using System;
using System.Collections;
using System.Globalization;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.SizeEditableBindableSpinner")]
    public sealed class SizeEditableBindableSpinner : FrameLayout
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SizeEditableBindableSpinner));

        /// <summary>
        /// Created once in the constructor and kept for the control's lifetime across attach and
        /// detach cycles. It is dismissed on each detach.
        /// </summary>
        private readonly ListPopupWindow _listPopupWindow;

        /// <summary>
        /// An items source received while the popup was showing and HoldItemSourceOnPickerVisible
        /// was set. It is null when nothing is parked.
        /// </summary>
        private IEnumerable _actualItemSource;
        private bool _allowEdit;
        /// <summary>
        /// Set on detach and cleared on attach, so TryShowPopup refuses to show a popup anchored to
        /// a detached view.
        /// </summary>
        private bool _detached;

        public SizeEditableBindableSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The layout is inflated into this control first, because InitInputType and the child
            // lookups need the child views to exist.
            LayoutInflater.From(context).Inflate(Resource.Layout.BindableSpinnerWithLabel, this, true);
            InitInputType(context, attrs);
            _listPopupWindow = new ListPopupWindow(context, attrs)
            {
                AnchorView = this,
                Modal = true,
                PromptPosition = ListPopupWindow.PositionPromptAbove
            };

            _listPopupWindow.SetBackgroundDrawable(
                ContextCompat.GetDrawable(context, Resource.Drawable.popup_menu_shape_background));

            Adapter = new BindableSpinnerAdapter(context)
            {
                Owner = this,
                DropDownItemTemplateId = Resource.Layout.BindableSpinnerWithLabelDropdownItemLayout,
                ItemTemplateId = Resource.Layout.BindableSpinnerWithLabelDropdownItemLayout,
            };

            _listPopupWindow.SetAdapter(Adapter);
            _allowEdit = true;
        }

        private void InitInputType(Context context, IAttributeSet attrs)
        {
            using var typeArray = context.ObtainUnsortedStyledAttributes(attrs, new[] {
                Android.Resource.Attribute.InputType
            });

            // Reads android:inputType from the XML attributes, with InputTypes.Null passed as the
            // fallback when the attribute is absent.
            EditText.EditText.InputType = typeArray.Array.GetEnum(0, InputTypes.Null);
            EditText.InitTextDirection();
        }

        public BindableSpinnerAdapter Adapter { get; }

        public string LabelText
        {
            get => TextLabel.Text;
            set => TextLabel.Text = value;
        }

        public string Text
        {
            [UsedImplicitly] get => EditText.Text;
            set => EditText.Text = value;
        }

        [UsedImplicitly]
        public string Error
        {
            get => EditText.Error;
            set => EditText.Error = value;
        }

        [UsedImplicitly]
        public bool ErrorEnabled
        {
            get => EditText.ErrorEnabled;
            set => EditText.ErrorEnabled = value;
        }

        public bool AllowEdit
        {
            get => _allowEdit;
            set
            {
                _allowEdit = value;
                // Turning editing off also blocks the popup, because TryShowPopup checks AllowEdit
                // before anything else.
                EditText.Enabled = _allowEdit;
            }
        }

        public IEnumerable ItemsSource
        {
            [UsedImplicitly] get => Adapter.ItemsSource;
            set
            {
                // While the popup is open and holding is on, the new source is only parked, so the
                // visible list does not change under the user. The dismiss handler applies it
                // later.
                if (HoldItemSourceOnPickerVisible && _listPopupWindow.IsShowing)
                {
                    _actualItemSource = value;
                    return;
                }

                // Clears any parked source, so a later dismissal does not replace this newer value
                // with an older one.
                _actualItemSource = null;
                Adapter.ItemsSource = value;
            }
        }

        [UsedImplicitly] public event EventHandler TextChanged;

        public GravityFlags TextHorizontalGravity
        {
            [UsedImplicitly] get => EditText.TextHorizontalGravity;
            set => EditText.TextHorizontalGravity = value;
        }

        public bool HoldItemSourceOnPickerVisible { private get; set; }

        public void TurnOffDisabledState()
        {
            var editText = EditText.EditText;
            editText.SetTextColor(ColorExtensions.ColorFromResourceId(global::Android.Resource.Color.Black));
            editText.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.textview_background);
        }

        public void SetFilters(IInputFilter[] filters)
        {
            EditText.EditText.SetFilters(filters);
        }

        private void OnPopupWindowItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Only the picked item's text is copied into the field. The item itself is not stored
            // anywhere.
            Text = Adapter.GetItemText(e.Position);
            _listPopupWindow.Dismiss();
        }

        private void UpdateSelectedValue(string value)
        {
            // GetItemIndex gives -1 when the current text matches no item, and then no row is
            // marked.
            var index = Adapter.GetItemIndex(value);

            if (index != -1)
            {
                _listPopupWindow.SetSelection(index);
            }
        }

        private void TryShowPopup(object sender, EventArgs e)
        {
            if (!AllowEdit)
            {
                return;
            }

            if (_listPopupWindow == null)
            {
                _logger.Warn("CTXM-9047. _listPopupWindow is null");
                return;
            }
            if (_detached)
            {
                _logger.Warn("CTXM-9047. Try show popup after detached.");
                return;
            }
            // NotNeeded tells the popup that it needs no soft keyboard input.
            _listPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
            _listPopupWindow.Show();
            // The popup's list view exists only after Show, so the single choice mode and the
            // selected row are set after that call.
            _listPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;
            UpdateSelectedValue(Text);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _detached = false;
            
            // Tapping the text area focuses the field and opens the keyboard, while the label, the
            // arrow and their surrounding areas each open the popup.
            EditTextArea.Click += SetFocusAndShowKeyboard;
            EditText.TextChanged += OnTextChanged;
            TextLabelArea.Click += TryShowPopup;
            TextLabel.Click += TryShowPopup;
            ArrowImageViewArea.Click += TryShowPopup;
            ArrowImageView.Click += TryShowPopup;

            _listPopupWindow.ItemClick += OnPopupWindowItemClick;
            _listPopupWindow.DismissEvent += OnPopupWindowDismissEvent;
        }

        private void SetFocusAndShowKeyboard(object sender, EventArgs e)
        {
            EditText.SetFocusAndShowKeyboard();
        }

        private void OnPopupWindowDismissEvent(object sender, EventArgs e)
        {
            // Applies the items parked while the popup was open. Applying them clears the parked
            // value.
            if (!_listPopupWindow.IsShowing && _actualItemSource != null)
            {
                ItemsSource = _actualItemSource;
            }
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            // Partial numbers are not reported while being typed. With "." as the separator, "12."
            // raises nothing, but "12.5" raises TextChanged.
            if (EditText.Text.EndsWith(CultureInfo.DefaultThreadCurrentUICulture.NumberFormat.NumberDecimalSeparator))
            {
                return;
            }

            TextChanged?.Invoke(this, e);
        }

        protected override void OnDetachedFromWindow()
        {
            // The flag makes TryShowPopup bail out if it is still reached after detach.
            _detached = true;
            EditTextArea.Click -= SetFocusAndShowKeyboard;
            EditText.TextChanged -= OnTextChanged;
            TextLabelArea.Click -= TryShowPopup;
            TextLabel.Click -= TryShowPopup;
            ArrowImageViewArea.Click -= TryShowPopup;
            ArrowImageView.Click -= TryShowPopup;

            _listPopupWindow.ItemClick -= OnPopupWindowItemClick;
            _listPopupWindow.DismissEvent -= OnPopupWindowDismissEvent;

            // Dismisses an open popup so it does not stay on screen after its anchor has left the
            // window.
            _listPopupWindow.Dismiss();
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Each child lookup calls FindViewById on every access, using ids from the inflated
        /// BindableSpinnerWithLabel layout.
        /// </summary>
        private TextView TextLabel => FindViewById<TextView>(Resource.Id.tv_bindable_dec_spinner);
        private FrameLayout TextLabelArea => FindViewById<FrameLayout>(Resource.Id.fl_bindable_dec_spinner_label_area);
        private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.iv_bindable_spinner_arrow);
        private FrameLayout ArrowImageViewArea => FindViewById<FrameLayout>(Resource.Id.fl_bindable_spinner_arrow_area);
        private SizeControlDecoratedEditText EditText => FindViewById<SizeControlDecoratedEditText>(Resource.Id.dec_et_spinner);
        private FrameLayout EditTextArea => FindViewById<FrameLayout>(Resource.Id.fl_spinner_et_area);
    }
}
