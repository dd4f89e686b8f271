/*
 * A SeekBar that shows a decimal Value as a percentage of MaxValue. Setting Value or MaxValue
 * recomputes Progress. A user drag writes Value back from Progress and raises ValueChanged.
 * Neither direction does anything until MaxValue has a value, and drags are observed only while
 * the control is attached.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Platform.Core;
using SeekBar = Android.Widget.SeekBar;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.Slider")]
	public class Slider : SeekBar
	{
		#region Fields

		private decimal? _maxValue;
		private decimal _value;
		#endregion

		protected Slider(IntPtr intPtr, JniHandleOwnership jniHandleOwnership) : base(intPtr, jniHandleOwnership)
		{
		}

		public Slider(Context context, IAttributeSet attrs) : base(context, attrs)
		{

		}

		#region Properties

		public decimal Value
		{
			get => _value;
			[JetBrains.Annotations.UsedImplicitly]
			set
			{
				// An equal value skips the Progress recompute.
				if (_value == value)
					return;

				_value = value;
				TrySetProgress();
			}
		}

		public decimal? MaxValue
		{
			get => _maxValue;
			[JetBrains.Annotations.UsedImplicitly]
			set
			{
				if (_maxValue == value)
					return;

				_maxValue = value;
				TrySetProgress();
			}
		}

		#endregion

		#region Events

		[JetBrains.Annotations.UsedImplicitly]
		public event EventHandler ValueChanged;

		#region Lifecycle

		private void OnProgressChanged(object _, ProgressChangedEventArgs progressChangedEventArgs)
		{
			// Progress changes made in code are ignored, so TrySetProgress does not echo back as
			// ValueChanged.
			if (!progressChangedEventArgs.FromUser || !MaxValue.HasValue)
				return;

			// Writes the field rather than the property, so Progress is not recomputed. For
			// example, progress 25 with MaxValue 80 gives Value 20.
			_value = Progress * MaxValue.Value / 100M;
			ValueChanged.Raise(this);
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			ProgressChanged += OnProgressChanged;
		}

		protected override void OnDetachedFromWindow()
		{
			ProgressChanged -= OnProgressChanged;
			base.OnDetachedFromWindow();
		}

		#endregion
		#endregion

		#region Methods

		private void TrySetProgress()
		{
			if (!_maxValue.HasValue)
				return;

			// A zero value or a zero maximum sets progress to 0. Checking the maximum avoids
			// dividing by zero.
			if (_value == default || _maxValue.Value == default)
			{
				Progress = 0;
				return;
			}

			// Math.Round on a decimal rounds halves to even. For example, Value 33 with MaxValue
			// 200 gives 16.5, which becomes 16.
			Progress = (int) Math.Round(_value / _maxValue.Value * 100M);
		}

		#endregion
	}
}
