/*
 * Paints a rectangle drawing on an Android canvas from bound rectangle marker view models. It
 * repaints whenever a marker or any appearance property changes. OnDraw looks up the markers at
 * MiddleLeft, MiddleRight, TopCenter and BottomCenter, and skips the frame if any of them has no
 * coordinates. It then optionally fills the rectangle with the line color at Opacity and strokes a
 * border. While selected, it adds aura segments joining the four markers in a closed loop, plus
 * marker auras and the markers themselves.
 */
using Core.Framework.Extension.Extensions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Util;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;
using Mobile.Domain.Geometry;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels.Drawings.Rectangle;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Rectangle
{
    public class ChartRectangleCanvasView : ViewWithMemoryTracking
    {
        private Color _auraColor;

        private bool _fillAreaWithColor;

        private bool _isSelected;

        private LineParameters _lineParameters;

        private IEnumerable<IRectangleMarkerViewModel> _markers;

        /// <summary>
        /// Alpha for the fill, applied through a checked byte cast, so it must stay within 0 to
        /// 255.
        /// </summary>
        private int _opacity;

        #region Constructors

        public ChartRectangleCanvasView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        #endregion

        #region Properties

        public bool IsSelected
        {
            get => _isSelected;
            [UsedImplicitly]
            set
            {
                _isSelected = value;

                Invalidate();
            }
        }

        public LineParameters LineParameters
        {
            get => _lineParameters;
            [UsedImplicitly]
            set
            {
                _lineParameters = value;

                Invalidate();
            }
        }

        public bool FillAreaWithColor
        {
            get => _fillAreaWithColor;
            [UsedImplicitly]
            set
            {
                _fillAreaWithColor = value;

                Invalidate();
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable<IRectangleMarkerViewModel> Markers
        {
            get => _markers;
            [UsedImplicitly]
            set
            {
                if (Equals(_markers, value))
                    return;

                // Handlers come off the old markers before the field is replaced, so the discarded
                // markers stop invalidating this view.
                UnsubscribeOnPropertyChanged(_markers);

                _markers = value;

                SubscribeOnPropertyChanged(_markers);

                Invalidate();
            }
        }

        public int Opacity
        {
            get => _opacity;
            [UsedImplicitly]
            set
            {
                _opacity = value;
                Invalidate();
            }
        }

        public Color AuraColor
        {
            get => _auraColor;
            [UsedImplicitly]
            set
            {
                _auraColor = value;

                Invalidate();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Takes INotifyPropertyChanged so that the marker collection can be passed through
        /// IEnumerable covariance; only PropertyChanged is hooked.
        /// </summary>
        private void SubscribeOnPropertyChanged(IEnumerable<INotifyPropertyChanged> markers)
        {
            if (markers == null)
                return;

            foreach (var marker in markers)
            {
                marker.PropertyChanged += OnShapeChanged;
            }
        }

        private void UnsubscribeOnPropertyChanged(IEnumerable<INotifyPropertyChanged> markers)
        {
            if (markers == null)
                return;

            foreach (var marker in markers)
            {
                marker.PropertyChanged -= OnShapeChanged;
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (canvas == null || Markers == null)
                return;

            // Despite the variable names, the corners come from the side markers: "topLeft" is the
            // MiddleLeft marker, "bottomRight" is MiddleRight, "topRight" is TopCenter and
            // "bottomLeft" is BottomCenter.
            var topLeftPoint = GetMarkerPointCoordinates(RectangleMarkerPosition.MiddleLeft);
            var bottomRightPoint = GetMarkerPointCoordinates(RectangleMarkerPosition.MiddleRight);
            var topRightPoint = GetMarkerPointCoordinates(RectangleMarkerPosition.TopCenter);
            var bottomLeftPoint = GetMarkerPointCoordinates(RectangleMarkerPosition.BottomCenter);
            // If any of the four markers has null PointCoordinates, the whole frame is skipped,
            // including the fill and the border.
            if (topLeftPoint == null || bottomRightPoint == null || bottomLeftPoint == null || topRightPoint == null)
                return;

            // Left and top come from the MiddleLeft point, right and bottom from the MiddleRight
            // point; for example, (10,50) and (110,80) give RectF(10,50,110,80).
            var rectF = new RectF(topLeftPoint.Value.X.ToFloat(), topLeftPoint.Value.Y.ToFloat(), bottomRightPoint.Value.X.ToFloat(), bottomRightPoint.Value.Y.ToFloat());

            // The fill is painted before the border so that the stroke stays visible on top of it.
            if (FillAreaWithColor)
            {
                DrawFillWithColor(canvas, rectF);
            }

            DrawBorder(canvas, rectF);

            if (IsSelected)
            {
                // These four segments run MiddleLeft to BottomCenter to MiddleRight to TopCenter
                // and back to MiddleLeft, closing a loop through the side markers.
                canvas.DrawAura(AuraColor, topLeftPoint.Value, bottomLeftPoint.Value, false);
                canvas.DrawAura(AuraColor, bottomLeftPoint.Value, bottomRightPoint.Value, false);
                canvas.DrawAura(AuraColor, bottomRightPoint.Value, topRightPoint.Value, false);
                canvas.DrawAura(AuraColor, topRightPoint.Value, topLeftPoint.Value, false);

                // Every marker aura is painted before any marker, so no aura covers a neighboring
                // marker.
                foreach (var marker in Markers)
                {
                    MarkerDrawer.DrawAura(canvas, AuraColor, marker);
                }

                foreach (var marker in Markers)
                {
                    MarkerDrawer.Draw(canvas, marker);
                }
            }
        }

        /// <summary>
        /// First throws if no marker has the requested position, so Markers must hold one marker
        /// for each of the four positions OnDraw asks for.
        /// </summary>
        private PixelCoordinates? GetMarkerPointCoordinates(RectangleMarkerPosition rectangleMarkerPosition) => _markers.First(m => m.RectangleMarkerPosition == rectangleMarkerPosition).PointCoordinates;

        private void DrawFillWithColor(Canvas canvas, RectF rectF)
        {
            var color = _lineParameters.Color;
            // A checked cast makes an Opacity outside 0 to 255 throw OverflowException instead of
            // wrapping; 128 gives roughly half transparency, and 300 throws.
            color.A = checked((byte) Opacity);
            // The fill paint is obtained from PaintCache by color, not created on each draw.
            var paint = PaintCache.Instance.GetImmutableFillPaint(color);
            canvas.DrawRect(rectF, paint);
        }

        private void DrawBorder(Canvas canvas, RectF rectF)
        {
            // The border paint is built anew on every draw from the current line parameters.
            var paint = LineParametersExtensions.CreateLinePaint(_lineParameters, false);
            canvas.DrawRect(rectF, paint);
        }

        [SuppressMessage("ReSharper", "UnusedParameter.Local")]
        [SuppressMessage("ReSharper", "UnusedMember.Local")]
        private void OnShapeChanged(object sender, PropertyChangedEventArgs e)
        {
            Invalidate();
        }

        #endregion
    }
}
