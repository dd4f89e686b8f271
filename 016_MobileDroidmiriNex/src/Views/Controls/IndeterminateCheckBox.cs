/*
 * Checkbox with three states, each shown by its own drawable: null for indeterminate, true for
 * checked and false for empty.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.IndeterminateCheckBox")]
	public class IndeterminateCheckBox : AppCompatCheckBox, CompoundButton.IOnCheckedChangeListener
	{
		protected IndeterminateCheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			Init();
		}

		public IndeterminateCheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Init();
		}

		private bool? _state;
		[UsedImplicitly]
		public bool? State
		{
			get => _state;
			// Setting State only redraws the box; StateChanged is not raised.
			set
			{
				_state = value;
				UpdateButton();
			}
		}

		[UsedImplicitly]
		public event EventHandler StateChanged;

		private void Init()
		{
			_state = false;
			UpdateButton();
			// The box listens to its own check changes to drive the three-state cycle.
			SetOnCheckedChangeListener(this);
		}

		private void UpdateButton()
		{
			var buttonId = _state switch
			{
				null => Resource.Mipmap.checkbox_indeterminate,
				true => Resource.Mipmap.checkbox_checked,
				_    => Resource.Mipmap.checkbox_empty
			};

			SetButtonDrawable(buttonId);
		}

		/// <summary>
		/// The platform's isChecked is ignored and the next state comes from _state. A tap moves
		/// empty to checked, and moves checked or indeterminate to empty.
		/// </summary>
		public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
		{
			var newState = _state switch
			{
				false => true,
				_     => false,
			};

			_state = newState;

			UpdateButton();

			StateChanged.Raise(null);
		}
	}
}
