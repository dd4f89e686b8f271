/*
 * Swaps a TextView to a highlight look while an animator runs and puts it back afterwards. When
 * the animation starts, it applies the animated text appearance and background. When the animation
 * ends or is cancelled, it restores the normal pair. All four resource ids are fixed at
 * construction.
 */
using Android.Animation;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
	public class BackgroundAnimatorListener : AnimatorListenerAdapter
	{
		readonly int _animatedBackgroundId;
		readonly int _animatedFontId;
		readonly int _normalBackgroundId;
		readonly int _normalFontId;
		readonly TextView _textView;

		public BackgroundAnimatorListener(TextView textView, int normalFontId, int normalBackgroundId, int animatedFontId, int animatedBackgroundId)
		{
			_textView = textView;
			_normalFontId = normalFontId;
			_normalBackgroundId = normalBackgroundId;
			_animatedFontId = animatedFontId;
			_animatedBackgroundId = animatedBackgroundId;
		}

		void SetAnimatedTheme()
		{
			_textView.SetTextAppearanceCompat(_textView.Context, _animatedFontId);
			_textView.SetBackgroundResource(_animatedBackgroundId);
		}

		void ResetThemeToNormalState()
		{
			_textView.SetTextAppearanceCompat(_textView.Context, _normalFontId);
			_textView.SetBackgroundResource(_normalBackgroundId);
		}

		public override void OnAnimationStart(Animator animation)
		{
			SetAnimatedTheme();
			base.OnAnimationStart(animation);
		}

		public override void OnAnimationEnd(Animator animation)
		{
			// Only this reset runs on a normal finish, so the view always ends on the normal look.
			ResetThemeToNormalState();
			base.OnAnimationEnd(animation);
		}

		public override void OnAnimationCancel(Animator animation)
		{
			// The reset also runs on cancel, so an interrupted animation does not leave the
			// highlight in place.
			ResetThemeToNormalState();
			base.OnAnimationCancel(animation);
		}
	}
}
