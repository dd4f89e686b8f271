/*
 * Movement method for link text in confirmation dialogs. Down and Up touches over a URL span are
 * consumed. On Up, the URL opens through a view intent, or, when no activity can handle it, the
 * text with "mailto:" removed is copied to the clipboard and a toast is shown. All other touches
 * go to Touch for normal text scrolling.
 */
using Android.Content;
using Android.Net;
using Uri = Android.Net.Uri;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application;
using MvvmCross.Platform;
using Mobile.ViewModels.Services;
using Mobile.Droid.miriNex.Extensions;
using Android.Text.Style;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views
{
	public sealed class ConfirmationDialogFragmentLinkMovementMethod : BaseMovementMethod
	{
		public override bool OnTouchEvent(TextView textView, ISpannable spannable, MotionEvent motionEvent)
		{
			var action = motionEvent?.Action;
			// A null event gives a null action, which is handled by the Touch branch.
			if (action != MotionEventActions.Up && action != MotionEventActions.Down)
			{
				return Touch.OnTouchEvent(textView, spannable, motionEvent);
			}

			var urlSpan = GetUrlSpan(textView, spannable, motionEvent);

			if (urlSpan == null)
			{
				Touch.OnTouchEvent(textView, spannable, motionEvent);
				// Returning false lets the text view handle touches that miss every link.
				return false;
			}

			HandleUrlSpan(textView, spannable, action, urlSpan);

			return true;
		}

		private static URLSpan GetUrlSpan(TextView textView, ISpanned spanned, MotionEvent motionEvent)
		{
			int offset = textView.GetOffset(motionEvent);
			Java.Lang.Object[] list = spanned?.GetSpans(offset, offset, Java.Lang.Class.FromType(typeof(ClickableSpan)));
			if (list == null || list.Length == 0)
			{
				return null;
			}
			// Only the first clickable span at the offset counts. A clickable span that is not a
			// URLSpan yields null and is treated as no link.
			return list[0] as URLSpan;
		}

		private static void HandleUrlSpan(
			View view,
			ISpannable spannable,
			MotionEventActions? motionEventActions,
			URLSpan urlSpan)
		{
			// Down reaches here too but does nothing, so the link opens only on release.
			if (!motionEventActions.HasValue || motionEventActions.GetValueOrDefault() != MotionEventActions.Up || view == null)
			{
				return;
			}

			var intent = new Intent(Intent.ActionView);
			intent.SetData(Uri.Parse(urlSpan.URL));
			var androidPackageManager = view.Context?.PackageManager;
			// ResolveActivityInfo returns null when no installed activity accepts this URI.
			if (androidPackageManager != null && intent.ResolveActivityInfo(androidPackageManager, 0) != null)
			{
				view.Context?.StartActivity(intent);
			}
			else
			{
				// Replace removes every "mailto:" occurrence. Other URLs are copied unchanged.
				var email = urlSpan.URL?.Replace("mailto:", "");
				Resolver.Instance.Resolve<ICopyTextToClipboardService>().CopyToClipboard(email);
				Toast.MakeText(view.Context, string.Format(MobileStrings._0_WasCopiedToClipboard, email), ToastLength.Long)?.Show();
			}
		}
	}
}
