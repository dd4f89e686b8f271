/*
 * Lets a ViewPropertyAnimator take .NET Action callbacks for start and end by wrapping each in a
 * Java Runnable. A null action is skipped, and the animator is returned either way so calls can be
 * chained.
 */
using System;
using Android.Views;
using Java.Lang;

namespace Mobile.Droid.miriNex.Extensions
{
	public static class ViewPropertyAnimatorExtensions
	{
		public static ViewPropertyAnimator WithStartAction(this ViewPropertyAnimator viewPropertyAnimator, Action action)
		{
			if (action != null)
			{
				viewPropertyAnimator.WithStartAction(new Runnable(action));
			}

			return viewPropertyAnimator;
		}

		public static ViewPropertyAnimator WithEndAction(this ViewPropertyAnimator viewPropertyAnimator, Action action)
		{
			if (action != null)
			{
				viewPropertyAnimator.WithEndAction(new Runnable(action));
			}

			return viewPropertyAnimator;
		}
	}
}
