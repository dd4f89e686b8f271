/*
 * Draws a memory-monitor chart on an Android canvas from four bound series of doubles. Each series
 * setter stores its list, recomputes the value ranges and invalidates the view. OnDraw then maps
 * sample indices across the width and values across the height. The tracking-objects series drives
 * the chart: without it nothing is drawn, and the collected-object markers are spaced by its
 * count. Scales for three ranges sit at the right edge, left edge and centre. The point list and
 * path are static and shared by every instance, so each builder clears them and its result is
 * drawn before the next builder runs.
 */
#nullable enable
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Chart;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Extensions;
using PointF = Core.Framework.Extension.Chart.PointF;
using Path = Android.Graphics.Path;

namespace Mobile.Droid.miriNex.Views.TestInstrumentation
{
    public class MemoryMonitorChartCanvasView : View
    {
        /// <summary>
        /// Scale label size in sp. The constructor converts it to pixels for the display density
        /// and truncates it to int.
        /// </summary>
        private const int InfoTextSize = 10;
        private readonly Paint _allocatedObjectsTextPaint;
        /// <summary>
        /// Taken from the allocated-objects paint only. It serves all three scales because every
        /// label paint gets the same text size.
        /// </summary>
        private readonly Paint.FontMetrics _fontMetrics;
        private readonly Paint _trackingObjectsTextPaint;
        private readonly Paint _managedMemoryTextPaint;

        private IReadOnlyList<double>? _memoryTrackingObjectsPoints;
        private IReadOnlyList<double>? _managedMemoryPoints;
        private IReadOnlyList<double>? _allocatedObjectsPoints;
        private IReadOnlyList<double>? _collectedObjectsPoints;

        /// <summary>
        /// Value ranges that map each series to y pixels and label the scales. CalculateMinMax
        /// recomputes them whenever any series is set.
        /// </summary>
        private MinMax _pointMinMaxForTrackingObjects;
        private MinMax _pointMinMaxForAllocations;
        private MinMax _pointMinMaxForManagedMemory;

        /// <summary>
        /// Shared by all instances and reused on every draw. CreateStrokePoints returns this same
        /// list and the path builders return PathInstance, so each later call overwrites the
        /// previous result.
        /// </summary>
        private static readonly List<PointF> StrokePointsInstance = new List<PointF>();
        private static readonly Path PathInstance = new Path();

        private readonly Color _memoryTrackingObjectsLineColor = ColorExtensions.ColorFromResourceId(Resource.Color.memory_monitor_tracking_objects);
        private readonly Color _managedMemoryLineColor = ColorExtensions.ColorFromResourceId(Resource.Color.environment_demo);
        private readonly Color _allocatedObjectsLineColor = ColorExtensions.ColorFromResourceId(Resource.Color.memory_monitor_allocated);
        private readonly Color _collectedObjectsLineColor = ColorExtensions.ColorFromResourceId(Resource.Color.environment_live);

        public MemoryMonitorChartCanvasView(Context context, IAttributeSet? attrs) : base(context, attrs)
        {
            // Right-aligned because this paint labels the scale at the right edge. The other two
            // are left-aligned for the left and centre scales.
            _allocatedObjectsTextPaint = new Paint(PaintFlags.AntiAlias | PaintFlags.Dither) { Color = _allocatedObjectsLineColor, TextSize = (int) TypedValue.ApplyDimension(ComplexUnitType.Sp, InfoTextSize, Resources?.DisplayMetrics), TextAlign = Paint.Align.Right };
            _trackingObjectsTextPaint = new Paint(PaintFlags.AntiAlias | PaintFlags.Dither) { Color = _memoryTrackingObjectsLineColor, TextSize = (int) TypedValue.ApplyDimension(ComplexUnitType.Sp, InfoTextSize, Resources?.DisplayMetrics), TextAlign = Paint.Align.Left };
            _managedMemoryTextPaint = new Paint(PaintFlags.AntiAlias | PaintFlags.Dither) { Color = _managedMemoryLineColor, TextSize = (int) TypedValue.ApplyDimension(ComplexUnitType.Sp, InfoTextSize, Resources?.DisplayMetrics), TextAlign = Paint.Align.Left };
            _fontMetrics = _allocatedObjectsTextPaint.GetFontMetrics();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // With no tracking data nothing is drawn at all, even if the other series hold values.
            if (MemoryTrackingObjectsPoints is null || MemoryTrackingObjectsPoints.Count == 0)
                return;

            var memoryTrackingObjectsCountStrokePoints = CreateStrokePoints(MemoryTrackingObjectsPoints, _pointMinMaxForTrackingObjects);
            // The area under the tracking line is filled with a gradient that fades from the line
            // colour with added transparency to fully transparent. The line itself is then stroked
            // on top.
            var trackingObjectsGradientStartColor = _memoryTrackingObjectsLineColor.AddTransparency(20);
            var trackingObjectsGradientStopColor = ColorExtensions.ColorFromResourceId(global::Android.Resource.Color.Transparent);
            canvas.DrawGradient(memoryTrackingObjectsCountStrokePoints, trackingObjectsGradientStartColor, trackingObjectsGradientStopColor);
            canvas.DrawStroke(memoryTrackingObjectsCountStrokePoints, _memoryTrackingObjectsLineColor);

            // Allocations are drawn as one vertical line per sample, running from the value down
            // to the pixel for zero, scaled against the allocations range.
            var allocatedObjectsPath = CreateVerticalLinesPath(_allocatedObjectsPoints, _pointMinMaxForAllocations);
            canvas.DrawStroke(allocatedObjectsPath, _allocatedObjectsLineColor.AddTransparency(70));

            var managedMemoryStrokePoints = CreateStrokePoints(_managedMemoryPoints, _pointMinMaxForManagedMemory);
            canvas.DrawStroke(managedMemoryStrokePoints, _managedMemoryLineColor);

            // Collected objects appear as small diamonds, only at samples whose value is non-zero.
            var collectedObjectsPath = CreateCollectedObjectsPath(_collectedObjectsPoints);
            canvas.DrawStroke(collectedObjectsPath, _collectedObjectsLineColor);

            // Each scale is a 15 px tick from startX to stopX. For the right scale, startX = Width
            // and stopX = Width - 15, so the label x is Width - 15 + (-15 / 3) = Width - 20, and
            // the right-aligned text ends there.
            DrawScale(canvas, Width, Width - 15, _pointMinMaxForAllocations, _allocatedObjectsTextPaint);
            DrawScale(canvas, 0, 15, _pointMinMaxForTrackingObjects, _trackingObjectsTextPaint);
            DrawScale(canvas, Width / 2, Width / 2 + 15, _pointMinMaxForManagedMemory, _managedMemoryTextPaint);
        }

        /// <summary>
        /// Draws max and min ticks along the top and bottom rows when the range delta is non-zero.
        /// Draws a midpoint tick when the delta exceeds 10 or is zero. Labels sit at stopX plus a
        /// third of the tick length in the tick's direction: for startX 0 and stopX 15 that is 15 +
        /// 5 = 20.
        /// </summary>
        private void DrawScale(Canvas canvas, int startX, int stopX, MinMax minMax, Paint paint)
        {
            var infoTextHeight = (int) Math.Ceiling(_fontMetrics.Descent - _fontMetrics.Ascent);
            var infoTextX = stopX + (stopX - startX) / 3;

            if (minMax.Delta != default)
            {
                var minText = ((int) minMax.Min).ToString();
                var maxText = ((int) minMax.Max).ToString();
                // The baseline is placed so the max label's full text height fits just below the
                // top edge.
                var maxY = (int) (infoTextHeight - _fontMetrics.Descent);

                canvas.DrawLine(startX, 0, stopX, 0, PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(paint.Color));
                canvas.DrawText(maxText, infoTextX, maxY, paint);

                canvas.DrawLine(startX, Height - 1, stopX, Height - 1, PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(paint.Color));
                canvas.DrawText(minText, infoTextX, Height, paint);
            }

            // Example: Min 100 and Delta 40 gives a middle tick labelled 120. With Delta 0 only
            // the middle tick is drawn, labelled with Min.
            if (minMax.Delta > 10 || minMax.Delta == default)
            {
                var deltaInfoText = ((int) (minMax.Min + minMax.Delta / 2)).ToString();
                canvas.DrawLine(startX, (float) Height / 2, stopX, (float) Height / 2, PaintCache.Instance.GetImmutableAntiAliasedStrokePaint(paint.Color));
                canvas.DrawText(deltaInfoText, infoTextX, Height / 2 + infoTextHeight / 2 - _fontMetrics.Descent, paint);
            }
        }

        /// <summary>
        /// Maps each sample index across the full width and each value between minMax.Min and
        /// minMax.Max onto the view height. The result is the shared static list, so it must be
        /// drawn before the next call.
        /// </summary>
        private List<PointF> CreateStrokePoints(IReadOnlyList<double> data, MinMax minMax)
        {
            var xTransformation = new IndexToPixelsTransformation(Width, data.Count);
            var yTransformation = YTransformationFactory.Create(minMax.Min, minMax.Max, Height);

            StrokePointsInstance.Clear();
            for (var i = 0; i < data.Count; i++)
            {
                var x = xTransformation.GetPixelByIndex(i);
                var y = (float) yTransformation.GetPixelByPrice(data[i]);
                StrokePointsInstance.Add(new PointF(x, y));
            }

            return StrokePointsInstance;
        }

        private Path CreateCollectedObjectsPath(IReadOnlyList<double>? data)
        {
            // X positions are scaled by the tracking series count rather than this series' count,
            // so each marker lines up with the tracking sample at the same index.
            var xTransformation = new IndexToPixelsTransformation(Width, MemoryTrackingObjectsPoints.Count);

            PathInstance.Reset();
            for (var i = 0; i < data.Count; i++)
            {
                if (data[i] == 0)
                    continue;

                var x = xTransformation.GetPixelByIndex(i);
                // Each marker is a diamond with a 5 px half-width, centred 11 px above the bottom
                // edge and traced as one closed run of segments.
                var y = Height - 11f;
                PathInstance.MoveTo(x - 5, y);
                PathInstance.LineTo(x, y + 5);
                PathInstance.LineTo(x + 5, y);
                PathInstance.LineTo(x, y - 5);
                PathInstance.LineTo(x - 5, y);
            }

            return PathInstance;
        }

        /// <summary>
        /// With lineHeight 0, the default that OnDraw uses, each line runs from the value to the y
        /// pixel for zero. Any other lineHeight draws a segment that many pixels long from the
        /// value.
        /// </summary>
        private Path CreateVerticalLinesPath(IReadOnlyList<double>? data, MinMax pointMinMax, int lineHeight = 0)
        {
            var xTransformation = new IndexToPixelsTransformation(Width, data.Count);
            var yTransformation = YTransformationFactory.Create(pointMinMax.Min, pointMinMax.Max, Height);

            PathInstance.Reset();
            for (var i = 0; i < data.Count; i++)
            {
                var x = xTransformation.GetPixelByIndex(i);
                var y = (float) yTransformation.GetPixelByPrice(data[i]);

                PathInstance.MoveTo(x, y);
                PathInstance.LineTo(x, lineHeight == 0 ? (float)yTransformation.GetPixelByPrice(0) : y + lineHeight);
            }

            return PathInstance;
        }

        public IReadOnlyList<double>? MemoryTrackingObjectsPoints
        {
            get => _memoryTrackingObjectsPoints;
            // The setter is reached through bindings, hence UsedImplicitly. Each series setter
            // recomputes every range and requests a redraw.
            [UsedImplicitly]
            set
            {
                _memoryTrackingObjectsPoints = value;
                CalculateMinMax();
                Invalidate();
            }
        }

        public IReadOnlyList<double>? AllocatedObjectsPoints
        {
            get => _allocatedObjectsPoints;
            [UsedImplicitly]
            set
            {
                _allocatedObjectsPoints = value;
                CalculateMinMax();
                Invalidate();
            }
        }

        public IReadOnlyList<double>? CollectedObjectsPoints
        {
            get => _collectedObjectsPoints;
            [UsedImplicitly]
            set
            {
                _collectedObjectsPoints = value;
                CalculateMinMax();
                Invalidate();
            }
        }

        public IReadOnlyList<double>? ManagedMemoryUsedPoints
        {
            get => _managedMemoryPoints;
            [UsedImplicitly]
            set
            {
                _managedMemoryPoints = value;
                CalculateMinMax();
                Invalidate();
            }
        }

        /// <summary>
        /// A null series leaves its previous range unchanged. The allocations range is recomputed
        /// only when both the allocated and collected series are set, and it is taken from the
        /// allocated series alone.
        /// </summary>
        private void CalculateMinMax()
        {
            if (MemoryTrackingObjectsPoints != null)
                _pointMinMaxForTrackingObjects = MemoryTrackingObjectsPoints.GetMinMax();

            if (AllocatedObjectsPoints != null && CollectedObjectsPoints != null)
                _pointMinMaxForAllocations = AllocatedObjectsPoints.GetMinMax();

            if (ManagedMemoryUsedPoints != null)
                _pointMinMaxForManagedMemory = ManagedMemoryUsedPoints.GetMinMax();
        }
    }
}
