/*
 * A numeric input paired with a dropdown list of preset values. The inflated layout supplies a
 * numeric control and an arrow image. Tapping the arrow opens a modal list popup backed by a
 * bindable spinner adapter, and picking an item parses its text into the numeric control's value.
 * Value, Error and ValueChanged pass through to the numeric control. Handlers are attached only
 * between attach and detach.
 */
using System;
using AndroidX.Core.Content;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Math = System.Math;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Controls_NumericControl = Mobile.Droid.miriNex.Views.Controls.NumericControl;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.EditableBindableSpinner")]
    public sealed class EditableBindableSpinner : FrameLayout
    {
        #region Fields

        private readonly ListPopupWindow _listPopupWindow;

        #endregion Fields

        #region Ctor

        public EditableBindableSpinner([NotNull] Context context, [NotNull] IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater
               .From(Context)
               .Inflate(Resource.Layout.view_elements_editable_bindable_spinner, this, true);

            // The popup is anchored to this view, and modal so it takes touch input while it is
            // shown.
            _listPopupWindow = new ListPopupWindow(Context, attrs)
            {
                AnchorView = this,
                Modal = true,
                PromptPosition = ListPopupWindow.PositionPromptAbove
            };

            _listPopupWindow.SetBackgroundDrawable(ContextCompat.GetDrawable(context,
                Resource.Drawable.drawable_background_bindable_spinner));

            // The closed item and the dropdown item both use the same list item layout.
            Adapter = new BindableSpinnerAdapter(context)
            {
                Owner = this,
                DropDownItemTemplateId = Resource.Layout.view_list_item_bindable_spinner,
                ItemTemplateId = Resource.Layout.view_list_item_bindable_spinner
            };

            _listPopupWindow.SetAdapter(Adapter);
        }

        #endregion Ctor

        #region Properties

        [UsedImplicitly]
        public event EventHandler ValueChanged;

        /// <summary>
        /// Reads as null, and ignores writes, when the numeric control is not found in the layout.
        /// </summary>
        public decimal? Value
        {
            get => NumericControl?.Value;
            [UsedImplicitly]
            set
            {
                if (NumericControl != null)
                {
                    NumericControl.Value = value;
                }
            }
        }

        public string Error
        {
            // Gives an empty string when the control is missing or its error is null.
            get => NumericControl?.Error ?? string.Empty;
            [UsedImplicitly]
            set
            {
                if (NumericControl != null)
                {
                    NumericControl.Error = value;
                }
            }
        }

        public System.Collections.IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            [UsedImplicitly]
            set => Adapter.ItemsSource = value;
        }

        public BindableSpinnerAdapter Adapter { get; }

        /// <summary>
        /// Both lookups call FindViewById on every access rather than caching the view.
        /// </summary>
        private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.iv_spinner_drop_down_indicator);

        private Controls_NumericControl NumericControl => FindViewById<Controls_NumericControl>(
            Resource.Id.nc_editable_bindable_spinner);

        #endregion Properties

        #region Methods

        public void SetMaxDigitsAfterDot(int maxDigitsAfterDot)
        {
            if (NumericControl != null)
            {
                NumericControl.MaxDigitsAfterDot = maxDigitsAfterDot;
            }
        }

        private void OnPopupWindowItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // decimal.Parse uses the current culture and throws on item text that is not a number,
            // so every item must be a numeric string.
            Value = decimal.Parse(Adapter.GetItemText(e.Position));
            _listPopupWindow.Dismiss();
        }

        private void UpdateSelectedValue(decimal? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            // Items are matched against the floored value, so 12.7 highlights the item "12". A
            // value with no matching item leaves the list selection as it was.
            string selectedItemText = Math.Floor(value.Value).ToString();
            int selectedItemIndex = Adapter.GetItemIndex(selectedItemText);
            if (selectedItemIndex != -1)
            {
                _listPopupWindow.SetSelection(selectedItemIndex);
            }
        }

        private void OnArrowImageViewClick(object sender, EventArgs e)
        {
            // NotNeeded means the popup does not use the soft keyboard and may cover it.
            _listPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
            _listPopupWindow.Show();
            // ListView exists only once the popup is showing, so the choice mode is set after
            // Show. Single choice lets SetSelection mark the current value.
            if (_listPopupWindow.ListView != null)
            {
                _listPopupWindow.ListView.ChoiceMode = ChoiceMode.Single;
            }

            UpdateSelectedValue(Value);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // This runs on every attach, and these lines do not null-check NumericControl, so the
            // control must exist in the layout by now.
            NumericControl.HorizontalTextGravity = Controls_NumericControl.HorizontalTextAlignment.Start;
            NumericControl.SetInaccurateDigits();
            NumericControl.ValueChanged += OnTextChanged;
            ArrowImageView.Click += OnArrowImageViewClick;
            _listPopupWindow.ItemClick += OnPopupWindowItemClick;
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        protected override void OnDetachedFromWindow()
        {
            NumericControl.ValueChanged -= OnTextChanged;
            ArrowImageView.Click -= OnArrowImageViewClick;

            _listPopupWindow.ItemClick -= OnPopupWindowItemClick;
            // Dismissing on detach stops an open popup from outliving its anchor view.
            _listPopupWindow.Dismiss();

            base.OnDetachedFromWindow();
        }

        #endregion Methods
    }
}
