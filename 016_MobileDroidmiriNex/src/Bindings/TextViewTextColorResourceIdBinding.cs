/*
 * MvvmCross target binding that sets a TextView's text color from an integer color resource id. A
 * null value or id 0 is ignored, so the view keeps its current color. The cast to int throws for
 * values of any other type.
 */
using System;

using Android.Graphics;
using Android.Widget;

using MvvmCross.Binding.Droid.Target;

using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Bindings
{
	public class TextViewTextColorResourceIdBinding : MvxAndroidTargetBinding
	{
		public static readonly string Name = "TextColor";

		public TextViewTextColorResourceIdBinding(object target) : base(target)
		{
		}

		public override Type TargetType
		{
			get { return typeof (int); }
		}
		
		protected override void SetValueImpl(object target, object value)
		{
			if (value == null)
			{
				return;
			}
		
			var stringResourceId = (int) value;
		
			// Zero is Android's "no resource" id, so nothing is looked up.
			if (stringResourceId == 0)
			{
				return;
			}
		
			var targetView = (TextView) target;
		
			var textColor = ColorExtensions.ColorFromResourceId(stringResourceId);
			
			targetView.SetTextColor(textColor);
		}
	}
}
