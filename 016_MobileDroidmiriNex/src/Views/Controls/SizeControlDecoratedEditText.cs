/*
 * A TextInputLayout that creates its own AppCompatEditText from the same attributes and adds it as
 * a child. It exposes the child's text, horizontal gravity and text-change event. Enabling errors
 * puts a blank placeholder message in place and hides the error text view found by id. This lets
 * the error state show without visible text. Text and editor-action handlers run only while
 * attached, and the Done action hides the keyboard. Construction and child setup are timed with
 * SystemTrace.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using AndroidX.AppCompat.Widget;
using Common.Domain.Performance;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Services.Performance;
using Debug = System.Diagnostics.Debug;
using Gravity = Android.Views.GravityFlags;
using Space = Android.Widget.Space;
using TextView = Android.Widget.TextView;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.SizeControlDecoratedEditText")]
	public class SizeControlDecoratedEditText : TextInputLayout
	{
		private readonly AppCompatEditText _inputTextView;
		private AppCompatTextView _textInputError;

		/// <summary>
		/// On this path the readonly _inputTextView is never assigned and stays null.
		/// </summary>
		protected SizeControlDecoratedEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
			transfer)
		{
		}


		public SizeControlDecoratedEditText(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			// Disposed when the constructor ends, so the measurement covers creating and adding
			// the child.
			using var traceStart = SystemTrace.Measure(() => $"{GetType()}.ctor");
			// Passing the same attrs gives the child the XML attributes declared on this layout.
			_inputTextView = new AppCompatEditText(context, attrs);
			AddInputAsChild();
		}

		#region Properties

		public string Text
		{
			// EditText is the base layout's editor, which TextInputLayout takes from the EditText
			// child added in AddInputAsChild.
			get => EditText.Text ?? string.Empty;
			set
			{
				EditText.Text = value;
				// Puts the caret after the new text, or at 0 when the text is null.
				EditText.SetSelection(EditText.Text?.Length ?? 0);
			}
		}

		public override bool ErrorEnabled
		{
			get => base.ErrorEnabled;
			set
			{
				base.ErrorEnabled = value;
				// Only blank messages are replaced. Enabling with no message sets " ", and
				// disabling with " " sets null. A real message such as "Required" is kept either
				// way.
				if (string.IsNullOrWhiteSpace(Error))
					Error = value ? " " : null;


				// Disabling stops here. Enabling hides the error view again after
				// base.ErrorEnabled has run.
				if (!value)
					return;

				TryFindTextInputErrorAndHide();
			}
		}

		public override bool Enabled
		{
			get => base.Enabled;
			set
			{
				// Focus is cleared before the layout is disabled.
				if (!value)
					ClearFocus();

				base.Enabled = value;
			}
		}

		public Gravity TextHorizontalGravity
		{
			// Reads back the combined value the setter stored, so setting End reads back as
			// CenterVertical | End.
			get => _inputTextView.Gravity;
			set => SetTextInputHorizontalGravity(value);
		}

		#endregion

		#region Events

		public event EventHandler TextChanged;

		#endregion

		#region Methods

		public void FocusEditor()
		{
			EditText.RequestFocus();
		}

		private void TryFindTextInputErrorAndHide()
		{
			_textInputError = FindViewById<AppCompatTextView>(Resource.Id.textinput_error);
			if (_textInputError != null)
				_textInputError.Visibility = ViewStates.Gone;
		}

		private void AddInputAsChild()
		{
			using var traceStart = SystemTrace.Measure(() => $"{GetType()}.{nameof(AddInputAsChild)}");

			// Neither the child nor its parent's dispatch saves or restores the child's view
			// state.
			_inputTextView.SaveEnabled = false;
			_inputTextView.SaveFromParentEnabled = false;

			using (SystemTrace.Measure(() => $"{GetType()}.{nameof(SetTextInputHorizontalGravity)}"))
			{
				SetTextInputHorizontalGravity(Gravity.Start);
			}

			using (SystemTrace.Measure(() => $"{GetType()}.{nameof(AddView)}"))
			{
				// LinearLayout params make the child fill the width and wrap its height.
				AddView(_inputTextView, new Android.Widget.LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
			}
		}

		private void OnTextChanged(object sender, TextChangedEventArgs e)
		{
			RaiseTextChanged();
		}

		private void RaiseTextChanged()
		{
			TextChanged.Raise(this);
		}

		#endregion

		#region Lifecycle

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			EditText.TextChanged += OnTextChanged;
			EditText.EditorAction += OnEditorAction;
			// Also hides any error view that exists when the control is attached.
			TryFindTextInputErrorAndHide();
		}

		private void OnEditorAction(object sender, TextView.EditorActionEventArgs e)
		{
			if (e.ActionId == ImeAction.Done)
			{
				this.HideKeyboard();
			}
		}

		protected override void OnDetachedFromWindow()
		{
			EditText.TextChanged -= OnTextChanged;
			EditText.EditorAction -= OnEditorAction;
			base.OnDetachedFromWindow();
		}

		#endregion

		private void SetTextInputHorizontalGravity(Gravity value)
		{
			// Accepts single horizontal values only. Combinations such as Start | Top throw
			// NotSupportedException. CenterVertical is always added.
			switch (value)
			{
				case Gravity.Right:
				case Gravity.End:
				case Gravity.Start:
				case Gravity.Left:
				case Gravity.CenterHorizontal:
					_inputTextView.Gravity = Gravity.CenterVertical | value;
					break;
				default:
					throw new NotSupportedException();
			}
		}
	}

}
