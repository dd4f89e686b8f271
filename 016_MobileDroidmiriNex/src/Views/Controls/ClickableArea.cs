/*
 * Frame layout that inflates its own icon-and-text content and exposes text, text colour and icon
 * tint as settable properties.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.Core.Widget;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.ClickableArea")]
	public sealed class ClickableArea : FrameLayout
	{
		public ClickableArea(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			var layoutInflater = Android.Views.LayoutInflater.From(Context);
			layoutInflater?.Inflate(Resource.Layout.view_clickable_area, this, true);
		}

		/// <summary>
		/// Looks up the text view by id on each access; if it is not found, the getter returns null
		/// and the setter does nothing.
		/// </summary>
		public string Text
		{
			get => TextView?.Text;
			set
			{
				if (TextView != null)
				{
					TextView.Text = value;
				}
			}
		}

		/// <summary>
		/// Write-only in practice: the getter always returns Transparent, and the setter applies
		/// the colour as a single-state tint list.
		/// </summary>
		public Android.Graphics.Color ImageTintColor
		{
			// ReSharper disable once ValueParameterNotUsed
			get => Android.Graphics.Color.Transparent;

			[UsedImplicitly]
			set => ImageViewCompat.SetImageTintList(ImageView, Android.Content.Res.ColorStateList.ValueOf(value));
		}
		
		public Android.Graphics.Color TextColor
		{
			// ReSharper disable once ValueParameterNotUsed
			get => Android.Graphics.Color.Transparent;

			[UsedImplicitly]
			set => TextView?.SetTextColor(value);
		}

		private TextView TextView => FindViewById<TextView>(Resource.Id.tvText);
		private ImageView ImageView => FindViewById<ImageView>(Resource.Id.ivIcon);
	}
}
