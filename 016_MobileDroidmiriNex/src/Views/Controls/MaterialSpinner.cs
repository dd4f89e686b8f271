/*
 * Builds a drop-down picker from an AutoCompleteTextView inside a TextInputLayout. Keyboard input
 * is disabled, and MaterialBindableSpinnerAdapter supplies the items. When the field's text equals
 * an item's raw ToString, it is replaced by the adapter's display text. TextChanged is raised only
 * for text that needs no replacement. The text handler is subscribed only while the view is
 * attached to a window.
 */
using System;
using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;
using Google.Android.Material.TextField;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.MaterialSpinner")]
	public sealed class MaterialSpinner : FrameLayout
	{
		public MaterialSpinner(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			// Inflates into this frame. The layout must provide the two ids used by the view
			// properties below.
			LayoutInflater.From(context).Inflate(Resource.Layout.MaterialSpinner, this, true);
			// InputTypes.Null keeps the soft keyboard from editing the field, so text changes come
			// from the adapter or from the Text setter.
			EditText.InputType = InputTypes.Null;
			// Both templates use the same layout. If creators are set later, the adapter's
			// selected-item branch handles both templates.
			EditText.Adapter = new MaterialBindableSpinnerAdapter(context) { Owner = this, DropDownItemTemplateId = Resource.Layout.txt_control_spinner_selection, ItemTemplateId = Resource.Layout.txt_control_spinner_selection };
		}


		#region Properties

		public MaterialBindableSpinnerAdapter Adapter => (MaterialBindableSpinnerAdapter)EditText.Adapter;

		public string Text
		{
			get => EditText.Text;
			[UsedImplicitly] set => EditText.Text = value;
		}

		public string Hint
		{
			get => TextInputLayout.Hint;
			set => TextInputLayout.Hint = value;
		}

		[MvxSetToNullAfterBinding]
		public IEnumerable ItemsSource
		{
			get => Adapter.ItemsSource;
			[UsedImplicitly] set => Adapter.ItemsSource = value;
		}

		#endregion

		#region Events

		[UsedImplicitly]
		public event EventHandler TextChanged;

		#region Lifecycle

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			EditText.TextChanged += OnTextChanged;
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			// Writing EditText.Text re-enters this handler. Suppose a converter maps 5 to "Five":
			// text "5" is replaced by "Five". On the second pass, "Five" matches no raw value, so
			// TextChanged is raised once, with the display text.
			if (Adapter.IsRawValue(EditText.Text, out var index))
			{
				var currentText = Adapter.GetItemText(index);
				if (EditText.Text != currentText)
				{
					EditText.Text = currentText;
					return;
				}
			}

			TextChanged?.Invoke(this, e);
		}

		protected override void OnDetachedFromWindow()
		{
			// Mirrors the subscription in OnAttachedToWindow, so re-attaching does not add a
			// second handler.
			EditText.TextChanged -= OnTextChanged;
			base.OnDetachedFromWindow();
		}

		#endregion

		#endregion


		#region Views

		private TextInputLayout TextInputLayout => FindViewById<TextInputLayout>(Resource.Id.txt_input_layout);
		private AutoCompleteTextView EditText => FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTxtView);
		#endregion
	}
}
