/*
 * Turns a ProtectionColor into an Android Color. It first picks a color resource id, then reads
 * that id through ColorFromResourceId.
 */
using Android.Graphics;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.Droid.miriNex.Extensions
{
	public static class ProtectionColorExtensions
	{
		public static Color ToColor(this ProtectionColor protectionColor)
		{
			int colorId;
			switch (protectionColor)
			{
				case ProtectionColor.NegativeAccent:
					colorId = Resource.Color.BrightRedColor;
					break;
				case ProtectionColor.Blue:
					colorId = Resource.Color.BrightDarkColor;
					break;
				case ProtectionColor.Disabled:
					colorId = Resource.Color.Grey;
					break;
				case ProtectionColor.ReadyToCreate:
					colorId = Resource.Color.OrangeColor;
					break;
				default:
					// Values without a case fall back to the platform's black color resource
					// instead of throwing.
					colorId = global::Android.Resource.Color.Black;
					break;
			}

			return colorId.ColorFromResourceId();
		}
	}
}
