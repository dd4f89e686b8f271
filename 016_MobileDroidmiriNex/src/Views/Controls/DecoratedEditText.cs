/*
 * Material TextInputLayout that builds its own AppCompatEditText from the same XML attributes and
 * adds it as its child input. It applies custom padding, text size and capitalization attributes,
 * which it reads by index. Text, focus, editor-action and error-label clicks are forwarded as .NET
 * events, subscribed in OnAttachedToWindow and unsubscribed in OnDetachedFromWindow. Subclasses
 * extend the attributes by overriding GetAttributes together with the index properties and
 * FillAttributes.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using Common.Domain.Performance;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.DecoratedEditText")]
    public class DecoratedEditText : TextInputLayout
    {
        /// <summary>
        /// Created in every constructor; only the attribute constructor adds it as the child, after
        /// which the base EditText property refers to it.
        /// </summary>
        private readonly AppCompatEditText _inputTextView;
        private bool _autoCapitalizeSentences;
        private int _backgroundColorResourceId;
        private int _errorTextAppearance;
        private int _textBottomPadding;
        private int _textEndPadding;

        /// <summary>
        /// Error label found by id; it is kept only while this view is subscribed to its click and
        /// text events.
        /// </summary>
        [CanBeNull]
        private AppCompatTextView? _textInputError;

        private int? _textSize;
        private int _textStartPadding;
        private int _textTopPadding;

        /// <summary>
        /// Used when the runtime wraps an existing Java instance; the input is created bare,
        /// without attributes, and is not added as a child.
        /// </summary>
        protected DecoratedEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _inputTextView = new AppCompatEditText(Context!);
        }

        public DecoratedEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            using (SystemTrace.Measure(() => $"{GetType()}.ctor"))
            {
                _inputTextView = new AppCompatEditText(context, attrs);
                FillCustomAttributes(context, attrs);
                AddInputAsChild();
            }
        }

        public InputTypes InputType
        {
            get => EditText!.InputType;
            set
            {
                EditText!.InputType = value;
                this.InitTextDirection();
            }
        }

        public string? Text
        {
            get => EditText?.Text;
            set
            {
                // Equal text is skipped, so the caret stays put and no text-change events fire;
                // otherwise the caret moves to the end of the new text.
                if (value == EditText!.Text) return;
                EditText.Text = value;
                EditText.SetSelection(EditText.Text?.Length ?? 0);
            }
        }

        public override bool ErrorEnabled
        {
            get => base.ErrorEnabled;
            set
            {
                base.ErrorEnabled = value;

                // A blank error becomes a single space when enabling and null when disabling,
                // while a real message is kept either way.
                if (string.IsNullOrWhiteSpace(Error))
                {
                    Error = value ? " " : null;
                }

                if (!value) return;
                // The error label is looked up again after enabling and then given 2 px of top
                // padding.
                TryFindTextInputErrorAndSubscribeOnClick();
                _textInputError?.SetPaddingRelative(0, 2, 0, 0);
            }
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                // Focus is cleared before disabling so that a disabled field does not keep it.
                if (!value) ClearFocus();
                base.Enabled = value;
            }
        }

        public int ErrorTextAppearance
        {
            get => _errorTextAppearance;
            set
            {
                if (_errorTextAppearance == value) return;
                _errorTextAppearance = value;
                SetErrorTextAppearance(_errorTextAppearance);
            }
        }

        public int BackgroundColorResourceId
        {
            get => _backgroundColorResourceId;
            set
            {
                // Zero and repeated values are ignored; otherwise the resource is resolved to a
                // color and set as the background.
                if (_backgroundColorResourceId == value || value == default) return;
                _backgroundColorResourceId = value;
                var color = _backgroundColorResourceId.ColorFromResourceId();
                SetBackgroundColor(color);
            }
        }

        public string TextViewHint
        {
            get => _inputTextView.Hint!;
            set => _inputTextView.Hint = value;
        }

        public GravityFlags TextHorizontalGravity
        {
            get => _inputTextView.Gravity;
            // The setter accepts only horizontal values (see SetTextInputHorizontalGravity), while
            // the getter returns the full gravity including CenterVertical.
            set => SetTextInputHorizontalGravity(value);
        }

        /// <summary>
        /// These are indices into the GetAttributes array: 0 autoCapitalizeSentences, 1
        /// textBottomPadding, 2 textEndPadding, 3 inputTextSize, 4 textStartPadding, 5
        /// textTopPadding. Any override of GetAttributes must keep them in step.
        /// </summary>
        protected virtual int TextStartPaddingIndex => 4;

        protected virtual int TextTopPaddingIndex => 5;

        protected virtual int TextEndPaddingIndex => 2;

        protected virtual int TextBottomPaddingIndex => 1;

        protected virtual int TextSizeIndex => 3;

        protected virtual int AutoCapitalizeSentencesIndex => 0;

        protected override void OnVisibilityChanged(View changedView, [GeneratedEnum] ViewStates visibility)
        {
            base.OnVisibilityChanged(changedView, visibility);
            // Only visibility changes of the direct parent are forwarded.
            if (changedView == Parent)
            {
                ParentViewVisibilityChanged.Raise(visibility);
            }
        }

        public event Action<ViewStates>? ParentViewVisibilityChanged;

        public void SetFilters(IInputFilter[] filters)
        {
            _inputTextView.SetFilters(filters);
        }

        /// <summary>
        /// Unsubscribes the previous label first, so the handlers sit on at most one label; the
        /// field stays null when no error view exists yet.
        /// </summary>
        private void TryFindTextInputErrorAndSubscribeOnClick()
        {
            TryUnsubscribeTextInputError();
            _textInputError = FindViewById<AppCompatTextView>(Resource.Id.textinput_error);
            if (_textInputError == null)
            {
                return;
            }

            _textInputError.Click += OnErrorTextInputClick;
            _textInputError.AfterTextChanged += OnErrorTextInputTextChanged;
        }

        private void OnErrorTextInputTextChanged(object? sender, AfterTextChangedEventArgs e)
        {
            if (_textInputError != null)
            {
                // New error text makes the label fully opaque again.
                _textInputError.Alpha = 1f;
            }
        }

        private void TryUnsubscribeTextInputError()
        {
            if (_textInputError == null)
            {
                return;
            }

            _textInputError.Click -= OnErrorTextInputClick;
            _textInputError.AfterTextChanged -= OnErrorTextInputTextChanged;
            _textInputError = null;
        }

        public event Action? OnErrorTextClicked;

        private void OnErrorTextInputClick(object? sender, EventArgs e)
        {
            OnErrorTextClicked.Raise();
        }

        protected virtual void OnFocusChange(object? sender, FocusChangeEventArgs eventArgs)
        {
            FocusChanged.Raise(eventArgs.HasFocus);
        }

        private void FillCustomAttributes(Context context, IAttributeSet attrs)
        {
            using var array = context.ObtainUnsortedStyledAttributes(attrs, GetAttributes());
            FillAttributes(array.Array);
        }

        protected virtual void FillAttributes(TypedArray attributes)
        {
            // A missing padding attribute falls back to the input's current padding.
            _textStartPadding = attributes.GetDimensionPixelOffset(TextStartPaddingIndex, _inputTextView.PaddingStart);
            _textTopPadding = attributes.GetDimensionPixelOffset(TextTopPaddingIndex, _inputTextView.PaddingTop);
            _textEndPadding = attributes.GetDimensionPixelOffset(TextEndPaddingIndex, _inputTextView.PaddingEnd);
            _textBottomPadding = attributes.GetDimensionPixelOffset(TextBottomPaddingIndex, _inputTextView.PaddingBottom);
            // Pixel size, applied in AddInputAsChild only when it holds a value.
            _textSize = attributes.GetDimensionPixelSize(TextSizeIndex);
            _autoCapitalizeSentences = attributes.GetBoolean(AutoCapitalizeSentencesIndex, false);
        }

        protected virtual int[] GetAttributes() =>
            new[]
            {
                Resource.Attribute.autoCapitalizeSentences,
                Resource.Attribute.textBottomPadding,
                Resource.Attribute.textEndPadding,
                Resource.Attribute.inputTextSize,
                Resource.Attribute.textStartPadding,
                Resource.Attribute.textTopPadding,
            };

        private void AddInputAsChild()
        {
            using (SystemTrace.Measure(() => $"{GetType()}.{nameof(AddInputAsChild)}"))
            {
                // The inner input neither saves nor restores its own state with the view
                // hierarchy.
                _inputTextView.SaveEnabled = false;
                _inputTextView.SaveFromParentEnabled = false;
                if (_textSize != null)
                {
                    _inputTextView.SetTextSize(ComplexUnitType.Px, _textSize.Value);
                }
                using (SystemTrace.Measure(() => $"{GetType()}.{nameof(SetTextInputHorizontalGravity)}"))
                {
                    SetTextInputHorizontalGravity(GravityFlags.Start);
                }

                SetDefaultTextPadding();
                AdjustInputTypeIfNeeded();
                using (SystemTrace.Measure(() => $"{GetType()}.{nameof(AddView)}"))
                {
                    // Full width, content height; TextInputLayout is a LinearLayout, so it takes
                    // LinearLayout parameters.
                    AddView(_inputTextView, new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent,
                        LinearLayout.LayoutParams.WrapContent));
                }
            }
        }

        private void AdjustInputTypeIfNeeded()
        {
            if (!_autoCapitalizeSentences) return;
            // ORs the flag into the input type read from XML, keeping its existing class and
            // flags.
            _inputTextView.InputType |= InputTypes.TextFlagCapSentences;
        }

        private void SetDefaultTextPadding()
        {
            _inputTextView.SetPaddingRelative(_textStartPadding, _textTopPadding, _textEndPadding, _textBottomPadding);
        }

        public event EventHandler? TextChanged;

        public event Action<bool>? FocusChanged;

        public event Action? Done;

        public void FocusEditor()
        {
            EditText!.RequestFocus();
        }

        private void OnTextChanged(object? sender, Android.Text.TextChangedEventArgs e)
        {
            OnTextChanged();
        }

        protected virtual void OnTextChanged()
        {
            RaiseTextChanged();
        }

        protected void RaiseTextChanged()
        {
            TextChanged.Raise(this);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // The error appearance is reset to TextError on every attach.
            SetErrorTextAppearance(Resource.Style.TextError);
            EditText!.TextChanged += OnTextChanged;
            EditText.EditorAction += OnEditorAction;
            _inputTextView.FocusChange += OnFocusChange;
            TryFindTextInputErrorAndSubscribeOnClick();
        }
        
        private void OnEditorAction(object? sender, global::Android.Widget.TextView.EditorActionEventArgs e)
        {
            // Done is raised for every editor action; only the Done action hides the keyboard, and
            // Next moves focus to the next focusable view.
            Done.Raise();
            if (e.ActionId == ImeAction.Done)
            {
                this.HideKeyboard();
            }
            else if(e.ActionId == ImeAction.Next)
                EditText?.FocusSearch(FocusSearchDirection.Forward)?.RequestFocus();

        }

        protected override void OnDetachedFromWindow()
        {
            // Undoes the subscriptions made in OnAttachedToWindow before the base detach runs.
            EditText!.TextChanged -= OnTextChanged;
            EditText.EditorAction -= OnEditorAction;
            _inputTextView.FocusChange -= OnFocusChange;
            TryUnsubscribeTextInputError();
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Throws NotSupportedException for anything other than Left, Start, Right, End or
        /// CenterHorizontal. End, for example, becomes CenterVertical | End, so the text is also
        /// centred vertically.
        /// </summary>
        private void SetTextInputHorizontalGravity(GravityFlags value)
        {
            if (value != GravityFlags.Left && 
                value != GravityFlags.Start &&
                value != GravityFlags.Right &&
                value != GravityFlags.End && 
                value != GravityFlags.CenterHorizontal)
            {
                throw new NotSupportedException();
            }
            _inputTextView.Gravity = GravityFlags.CenterVertical | value;
        }
    }
}
