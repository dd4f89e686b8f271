/*
 * Draws a round colour swatch for one IColorViewModel. The swatch fills with the model's Color and
 * shows an extra outer ring while IsSelected is true. A click runs the model's SelectCommand.
 * Border colour, border width and selection padding are read once from styled attributes. After
 * that, each property change that alters a value calls Invalidate, and Draw builds new paints from
 * the current state.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.ColorPicker;
using MvvmCross.Binding.BindingContext;
using AndroidColor = Android.Graphics.Color;
using Color = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    [Register("mobile.droid.mirinex.views.colorpicker.ColorCircleView")]
    public sealed class ColorCircleView : BindableViewWithoutLayout<ColorCircleView, IColorViewModel>
    {
        private Color _circleColor;
        private readonly AndroidColor _borderColor;
        private readonly float _borderWidth;
        private bool _isSelected;
        private readonly float _selectionPadding;

        public ColorCircleView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Attributes left out of the XML fall back to the default colour and zero dimensions.
            // With a zero border width and padding, the fill, the inner ring and the outer ring
            // all share one radius.
            using var typedArray = context.ObtainUnsortedStyledAttributes(attrs, Resource.Styleable.ColorCircleView);
            _borderColor = typedArray.GetColor(Resource.Styleable.ColorCircleView_ColorCircleView_borderColor, default);
            _borderWidth = typedArray.GetDimension(Resource.Styleable.ColorCircleView_ColorCircleView_borderWidth, 0f);
            _selectionPadding = typedArray.GetDimension(Resource.Styleable.ColorCircleView_ColorCircleView_selectionPadding, 0f);
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ColorCircleView, IColorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // CircleColor and IsSelected are set by these bindings. SelectCommand runs on a tap
            // anywhere in the view.
            bindingSet.BindProperty(this, view => view.CircleColor, model => model.Color)
                .BindProperty(this, view => view.IsSelected, model => model.IsSelected)
                .BindClick(this, model => model.SelectCommand);
        }

        [UsedImplicitly]
        public Color CircleColor
        {
            get => _circleColor;
            set
            {
                // The early return stops a binding that repeats the same colour from causing a
                // redraw.
                if (_circleColor == value)
                {
                    return;
                }

                _circleColor = value;
                Invalidate();
            }
        }

        [UsedImplicitly]
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                Invalidate();
            }
        }

        private Paint CreateOutlinePaint()
        {
            var paint = new Paint
            {
                Color = _borderColor,
                StrokeWidth = _borderWidth,
                AntiAlias = true,
                Dither = true,
            };
            paint.SetStyle(Paint.Style.Stroke);
            return paint;
        }

        private Paint CreateFillPaint()
        {
            var paint = new Paint
            {
                Color = CircleColor.ToAndroidColor(),
                AntiAlias = true,
            };
            paint.SetStyle(Paint.Style.Fill);
            return paint;
        }

        public override void Draw(Canvas canvas)
        {
            // These use integer division, so a 101-pixel width gives a centre x of 50.
            var halfWidth = Width / 2;
            var halfHeight = Height / 2;
            // The circle fits the shorter side. Example: width 100, height 80, border 4, padding 6
            // gives minSize 80. The outer radius is 40 - 2 = 38, so the outer stroke, centred on
            // its radius, ends at 40 inside the view. The inner radius is 40 - 6 - 2 = 32.
            var minSize = System.Math.Min(Width, Height);
            var borderOuterRadius = (minSize / 2f) - (_borderWidth / 2f);
            var borderInnerRadius = (minSize / 2f) - _selectionPadding - (_borderWidth / 2f);

            // The fill radius is 32 - 2 = 30 in the example, exactly the inner edge of the inner
            // ring's stroke. The fill is drawn first, so the ring covers its rim.
            canvas.DrawCircle(halfWidth, halfHeight, borderInnerRadius - (_borderWidth / 2f), CreateFillPaint());
            canvas.DrawCircle(halfWidth, halfHeight, borderInnerRadius, CreateOutlinePaint());

            // The selection ring sits selectionPadding further out than the inner ring, leaving a
            // gap between them.
            if (IsSelected)
            {
                canvas.DrawCircle(halfWidth, halfHeight, borderOuterRadius, CreateOutlinePaint());
            }
        }
    }
}
