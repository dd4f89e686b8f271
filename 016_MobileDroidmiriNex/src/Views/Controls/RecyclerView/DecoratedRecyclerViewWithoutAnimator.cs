/*
 * A DecoratedRecyclerView variant that removes the item animator after construction, so adds,
 * removals and moves are applied without animations.
 */
using System;
using Android.Content;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	[Register("ctrader.DecoratedRecyclerViewWithoutAnimator")]
	public class DecoratedRecyclerViewWithoutAnimator : DecoratedRecyclerView
	{
		protected DecoratedRecyclerViewWithoutAnimator(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public DecoratedRecyclerViewWithoutAnimator(Context context, IAttributeSet attributeSet)
			: base(context, attributeSet)
		{
			SetItemAnimator(null);
		}
	}
}
