/*
 * Fills the view's padded area with a two-axis gradient. Across, it runs from white at the left
 * edge to MainColor at the right edge. Down, it is multiplied by a white-to-black ramp, so the
 * bottom edge is black. Setting MainColor to a different value triggers a redraw, and each Draw
 * rebuilds the Paint from the current color.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
	[Register(typeName: "mobile.droid.ctrader.views.colorpicker.ColorAreaView")]
	public sealed class ColorAreaView : View
	{
		private Core.Framework.Extension.System.Color _mainColor;

		/// <summary>
		/// A software layer makes the ComposeShader from CreateMainGradientPaint render on the
		/// software canvas instead of the hardware pipeline.
		/// </summary>
		public ColorAreaView(Context context, IAttributeSet attrs) : base(context, attrs) 
			=> SetLayerType(LayerType.Software, null);
		
		public Core.Framework.Extension.System.Color MainColor
		{
			[UsedImplicitly]
			set
			{
				if (_mainColor == value)
					return;

				_mainColor = value;
				Invalidate();
			}
			get => _mainColor;
		}

		private int AreaBottom => Height - PaddingBottom;
		private int AreaEnd => Width - PaddingEnd;
		private int AreaTop => PaddingTop;
		private int AreaStart => PaddingStart;

		public override void Draw(Canvas canvas)
		{
			base.Draw(canvas);

			var left = (float)AreaStart;
			var top = (float)AreaTop;
			var right = (float)AreaEnd;
			var bottom = (float)AreaBottom;

			var mainGradientPaint = CreateMainGradientPaint(left, top, right, bottom);

			canvas.DrawRect(left, top, right, bottom, mainGradientPaint);
		}

		private Paint CreateMainGradientPaint(float left, float top, float right, float bottom)
		{
			var mainGradientPaint = new Paint();
			mainGradientPaint.SetStyle(Paint.Style.Fill);

			var transparentColor = Color.White;
			var opaqueColor = MainColor.ToAndroidColor();

			var mainColorShader = new LinearGradient(
				right,
				top,
				left,
				top,
				opaqueColor,
				transparentColor,
				Shader.TileMode.Clamp);

			var overlayShader = new LinearGradient(left, top, left, bottom, Color.White, Color.Black, Shader.TileMode.Clamp);

			// Multiply scales each channel by the vertical ramp. At half height, a red channel of
			// 255 becomes about 128, and at the bottom every column is black.
			mainGradientPaint.SetShader(new ComposeShader(mainColorShader, overlayShader, PorterDuff.Mode.Multiply));

			return mainGradientPaint;
		}
	}
}
