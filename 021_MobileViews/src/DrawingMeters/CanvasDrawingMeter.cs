/*
 * A debug overlay that runs only while ChartTestTools.AreEnabled. It forwards draw request, start
 * and finish events to a resolved IDrawingMeter and paints that meter's metrics as text. Every
 * five seconds, DrawFinished reads and resets the meter's metrics and rebuilds three report lines.
 * Between refreshes, the same lines are redrawn on every finished frame.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Exceptions;
using Mobile.ViewModels.Chart;
using Mobile.Views.Canvas;

namespace Mobile.Views.DrawingMeters
{
    public class CanvasDrawingMeter
    {
        private readonly IDrawingMeter _drawingMeter;
        private readonly PaintKey _textPaintKey;
        private DateTime _lastReportTime;
        private readonly TimeSpan _reportInterval = TimeSpan.FromSeconds(5);
        private readonly List<string> _reports = new List<string>();

        public CanvasDrawingMeter()
        {
            // When the flag is off, nothing is resolved and the text paint keeps its default
            // value. Every other method returns early on the same check.
            if (!ChartTestTools.AreEnabled) return;

            _drawingMeter = Resolver.Instance.Resolve<IDrawingMeter>();
            _textPaintKey = new PaintKey(Core.Framework.Extension.System.Color.FromRgb(0, 46, 255), fillType: FillType.Fill, textSize: 45);
        }

        public void DrawRequested()
        {
            if (!ChartTestTools.AreEnabled) return;

            _drawingMeter.NotNull().DrawRequested();
        }

        public void DrawStarted()
        {
            if (!ChartTestTools.AreEnabled) return;

            _drawingMeter.NotNull().DrawStarted();
        }

        public void DrawFinished(IPixelCanvas canvas)
        {
            if (!ChartTestTools.AreEnabled) return;
           
            IDrawingMeter drawingMeter = _drawingMeter.NotNull();
            drawingMeter.DrawFinished();
           
            // _lastReportTime starts at DateTime's default value, so the first finished draw
            // always produces a report.
            if (DateTime.UtcNow - _lastReportTime >= _reportInterval)
            {
                DrawingMetrics metrics = drawingMeter.GetMetrics();
                drawingMeter.Reset();

                _reports.Clear();

                _reports.Add($"MWT: {metrics.MaxWaitingTime}");
                _reports.Add($"AWT: {metrics.AverageWaitingTime}");
                _reports.Add($"MDT: {metrics.MaxDrawingTime}");

                _lastReportTime = DateTime.UtcNow;
            }

            for (int i = 0; i < _reports.Count; i++)
            {
                // Spaces the lines evenly down the canvas. For example, three reports on a
                // 900-pixel-high canvas are drawn at y = 225, 450 and 675.
                float y = (i + 1) * canvas.Height / (_reports.Count + 1);
                canvas.DrawText(_reports[i], 10, y, _textPaintKey);
            }
        }
    }
}
