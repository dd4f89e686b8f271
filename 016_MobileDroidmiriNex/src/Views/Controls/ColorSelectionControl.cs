/*
 * A form control that pairs a text label with a round color swatch. Assigning Color repaints the
 * swatch as an oval filled with that color and ringed by a darker border, then raises
 * ColorChanged. A click on the swatch, while the control is enabled, hands this control and its
 * current color to the resolved IColorSelectionService on the main thread. The click handler is
 * attached only while the control is in a window. SetColorThreadSafe lets code on other threads
 * change the color by queueing the assignment on the UI thread.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Services.Dialogs.ColorPicker;
using Mobile.ViewModels.Extensions;
using ScaleExtensions = Mobile.ViewModels.Extensions.ScaleExtensions;
using Application = Core.Framework.Extension.Application;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mobile.droid.ctrader.views.controls.ColorSelectionControl")]
    public class ColorSelectionControl : FrameLayout, IColorOwner
    {
        private const int BorderWidthInDp = 2;
        private const float ColorFoggingFactor = 0.7f;
        private readonly TextView _editText;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly View _selectedColorView;
        private Core.Framework.Extension.System.Color _color;

        /// <summary>
        /// Inflating with attachToRoot true makes the layout's views children of this frame, so the
        /// FindViewById lookups below must come after it.
        /// </summary>
        public ColorSelectionControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater
                .From(context)
                .Inflate(Resource.Layout.color_picker_control, this, true);

            _editText = FindViewById<TextView>(Resource.Id.EditText);
            _selectedColorView = FindViewById<View>(Resource.Id.SelectedColor);
            _mainThreadDispatcher = Application.Resolver.Instance.Resolve<IMainThreadDispatcher>();
        }

        public string Text
        {
            get => _editText.Text;

            set => _editText.Text = value;
        }

        /// <summary>
        /// Every assignment repaints the swatch and raises ColorChanged, even when the new color
        /// equals the old one.
        /// </summary>
        public Core.Framework.Extension.System.Color Color
        {
            get => _color;

            set
            {
                _color = value;
                SetBackgroundColor(_color);
                ColorChanged.Raise();
            }
        }

        /// <summary>
        /// Enabled reads and writes only the inner text view. OnColorClick checks it, so disabling
        /// the control also makes swatch clicks do nothing.
        /// </summary>
        public override bool Enabled
        {
            get => _editText.Enabled;
            set => _editText.Enabled = value;
        }

        /// <summary>
        /// The dispatcher is resolved on each call, and the queued assignment is not awaited, so
        /// Color can still hold the old value right after this returns.
        /// </summary>
        public void SetColorThreadSafe(Core.Framework.Extension.System.Color color)
        {
            Application.Resolver.Instance.Resolve<IUIThreadDispatcher>()
                .ExecuteAsync(() => Color = color);
        }

        [UsedImplicitly]
        public event EventHandler ColorChanged;

        public void SetStyle(int style) => _editText.SetTextAppearanceCompat(Context, style);

        /// <summary>
        /// Clicks while disabled are dropped. Otherwise the palette request is posted to the main
        /// thread rather than run inside the click callback.
        /// </summary>
        private void OnColorClick(object sender, EventArgs e)
        {
            if (!Enabled)
            {
                return;
            }

            _mainThreadDispatcher.ExecuteAsync(() => Application.Resolver.Instance
                .Resolve<IColorSelectionService>()
                .ShowColorPalette(this, Color));
        }

        private void SetBackgroundColor(Core.Framework.Extension.System.Color color)
        {
            // The swatch is always painted as not selected, so it gets only the scaled oval and
            // never the extra border layer.
            var drawable = CreateDrawable(color.ToAndroidColor(), selected: false);
            _selectedColorView.Background = drawable;
        }

        /// <summary>
        /// Builds an oval filled with the color, with a 2 dp stroke in the fogged shade. When
        /// selected is true, it stacks a second oval stroke over it in a LayerDrawable.
        /// </summary>
        private static Drawable CreateDrawable(Color color, bool selected)
        {
            var gradientDrawable = new GradientDrawable();
            gradientDrawable.SetShape(ShapeType.Oval);
            gradientDrawable.SetColor(color.ToArgb());
            gradientDrawable.SetStroke(BorderWidthInDp.ToPixels().ToInt(), MakeFoggedColor(color));

            // With scale 1 on both axes, level 8000 of Android's 10000 maximum draws the oval at
            // about 80% of the view's size.
            var drawable = new ScaleDrawable(gradientDrawable, GravityFlags.Center, 1, 1);
            drawable.SetLevel(8000);

            if (!selected)
            {
                return drawable;
            }

            var selectionBorder = new GradientDrawable();
            selectionBorder.SetShape(ShapeType.Oval);
            selectionBorder.SetStroke((int)BorderWidthInDp.ToPixels(), MakeFoggedColor(color));

            var layerDrawable = new LayerDrawable(new Drawable[] {drawable, selectionBorder});
            return layerDrawable;
        }

        /// <summary>
        /// Each RGB channel is multiplied by 0.7 and rounded by Convert.ToByte, and alpha is kept.
        /// For example, red 200 becomes 140.
        /// </summary>
        private static Color MakeFoggedColor(Color color)
        {
            var red = Convert.ToByte(color.R * ColorFoggingFactor);
            var green = Convert.ToByte(color.G * ColorFoggingFactor);
            var blue = Convert.ToByte(color.B * ColorFoggingFactor);
            
            var borderColor = new Color(red, green, blue, color.A);
            return borderColor;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Subscribing on attach and unsubscribing on detach keeps exactly one handler across
            // repeated attach/detach cycles.
            _selectedColorView.Click += OnColorClick;
        }

        protected override void OnDetachedFromWindow()
        {
            _selectedColorView.Click -= OnColorClick;

            base.OnDetachedFromWindow();
        }
    }
}
