/*
 * A Material RangeSlider with decimal bounds and thumb positions for binding. MinValue and
 * MaxValue set the slider's ValueFrom and ValueTo. From and To are kept in fields and pushed
 * together as the two-element Values list. User moves come back through OnValueChange, which is
 * registered by reflection on attach and removed on detach. It updates From or To according to the
 * active thumb and raises the matching event.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Google.Android.Material.Slider;
using Java.Lang;
using Java.Lang.Reflect;
using JetBrains.Annotations;
using AndroidX.Core.Content;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
#pragma warning disable XA0022
	[Register("ctrader.SliderWithTwoThumbs")]
	public sealed class SliderWithTwoThumbs : Google.Android.Material.Slider.RangeSlider, IBaseOnChangeListener
	{
		/// <summary>
		/// Position of the lower thumb in Values, which SetValues fills with From first.
		/// </summary>
		private const int LowerThumbIndex = 0;
		/// <summary>
		/// Values are held as decimals but the slider works in floats, so converting back and forth
		/// can lose precision.
		/// </summary>
		private decimal _from;
		private decimal _maxValue;
		private decimal _minValue;
		private decimal _to;

		/// <summary>
		/// Lazy makes each reflection lookup run once per process, on first use.
		/// </summary>
		private static readonly Lazy<Class> _javaClass = new Lazy<Class>(() => Class.ForName("com.google.android.material.slider.RangeSlider"));
		/// <summary>
		/// Looks up the method by name, using the listener interface as its parameter type. The
		/// method is invoked with this object as the listener.
		/// </summary>
		private static readonly Lazy<Method> _addOnChangeListenerMethod = new Lazy<Method>(() => _javaClass.Value.GetMethod("addOnChangeListener", Class.ForName("com.google.android.material.slider.BaseOnChangeListener")));
		private static readonly Lazy<Method> _removeOnChangeListenerMethod = new Lazy<Method>(() => _javaClass.Value.GetMethod("removeOnChangeListener", Class.ForName("com.google.android.material.slider.BaseOnChangeListener")));

		public SliderWithTwoThumbs(Context context) : base(context)
		{
			// Pushes 0 and 0, so the slider has two thumbs from the start.
			SetValues();
		}


		public SliderWithTwoThumbs(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			SetValues();
		}


		#region Properties

		public decimal MinValue
		{
			get => _minValue;
			[UsedImplicitly]
			set
			{
				_minValue = value;
				// No equality check: every assignment updates ValueFrom.
				ValueFrom = (float)value;
			}
		}

		public decimal MaxValue
		{
			get => _maxValue;
			[UsedImplicitly]
			set
			{
				_maxValue = value;
				ValueTo = (float)value;
			}
		}

		public decimal From
		{
			get => _from;
			[UsedImplicitly]
			set
			{
				if (_from == value)
					return;

				_from = value;
				// Values replaces the whole list, so both thumbs are sent. For example, From 10
				// with To 50 gives [10, 50].
				SetValues();
			}
		}

		public decimal To
		{
			get => _to;
			[UsedImplicitly]
			set
			{
				if (_to == value)
					return;

				_to = value;
				SetValues();
			}
		}

		#endregion

		#region Events

		[UsedImplicitly]
		public event EventHandler FromChanged;

		[UsedImplicitly]
		public event EventHandler ToChanged;

		#endregion

		#region IBaseOnChangeListener interface

		public void OnValueChange(Java.Lang.Object obj, float value, bool fromUser)
		{
			// Changes made by SetValues arrive with fromUser false, so binding updates are not
			// echoed back.
			if (!fromUser)
				return;

			var valueAsDecimal = (decimal)value;
			// Thumb index 0 updates From, and any other index updates To. Both write fields
			// directly, so SetValues is not called again.
			if (((Google.Android.Material.Slider.RangeSlider)obj).ActiveThumbIndex == LowerThumbIndex)
			{
				_from = valueAsDecimal;
				FromChanged.Raise(this);
				return;
			}

			_to = valueAsDecimal;
			ToChanged.Raise(this);
		}

		#endregion


		#region Overrides

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			AddOnChangeListener();
		}

		private void AddOnChangeListener()
		{
			// Registers this object as its own change listener on the underlying Java slider.
			_addOnChangeListenerMethod.Value?.Invoke(this, this);
		}

		private void RemoveOnChangeListener()
		{
			_removeOnChangeListenerMethod.Value?.Invoke(this, this);
		}

		protected override void OnDetachedFromWindow()
		{
			RemoveOnChangeListener();
			base.OnDetachedFromWindow();
		}

		#endregion


		private void SetValues()
		{
			// Each decimal is cast to float and boxed as a Java Float.
			Values = new List<Java.Lang.Float> { new Java.Lang.Float((float)_from), new Java.Lang.Float((float)_to) };
		}
	}

#pragma warning restore XA0022
}
