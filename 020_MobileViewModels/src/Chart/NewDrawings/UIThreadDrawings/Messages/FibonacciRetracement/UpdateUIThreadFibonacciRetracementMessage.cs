/*
 * Holds the settings the UI thread needs to redraw a retracement; every value is set at
 * construction and exposed read-only.
 */
using Core.Framework.Extension.System;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages.FibonacciRetracement
{
    public class UpdateUIThreadFibonacciRetracementMessage : UpdateDrawingSettingsMessageBase
    {
        public UpdateUIThreadFibonacciRetracementMessage(
            string drawingId,
            double[] levels,
            bool showPrices,
            Color color,
            int lineDash,
            int lineWidth)
            : base(drawingId, UIThreadDrawingType.FibonacciRetracement)
        {
            Levels = levels;
            ShowPrices = showPrices;
            Color = color;
            LineDash = lineDash;
            LineWidth = lineWidth;
        }

        public bool ShowPrices { get; }

        /// <summary>
        /// Percentages of displayed levels only; the strategy filters out hidden levels first, so
        /// the length can be smaller than the domain drawing's level count.
        /// </summary>
        public double[] Levels { get; }

        public Color Color { get; }

        public int LineDash { get; }

        public int LineWidth { get; }
    }
}
