/*
 * Builds and refreshes the text label that shows a beam's angle against the x axis.
 * CreateTextShape makes a new label at the beam's end pixel, with the angle text, alignment,
 * offset and style already set. The AdjustTextShape overload that takes a beam copies only
 * visibility and color. The overload that takes a three-point line model recomputes position, text
 * and alignment from the line's current pixel endpoints. The beam strategy calls the style
 * overload on updates, and the geometry overload after the line has been moved or re-projected.
 */
using Core.Container.Attributes;
using static Core.Framework.Extension.Extensions.CastExtensions;
using Mobile.Domain.Drawings.Geometry;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines
{
    [Export(InstanceKind.Single, typeof(IBeamAngleService))]
	public class BeamAngleService : IBeamAngleService
	{
        #region Interface Implementations
        #region IBeamAngleService

        /// <summary>
        /// Touches only styling, so it is safe to call without any geometry change. Position, text
        /// and alignment keep whatever the last geometry-based call set.
        /// </summary>
        public void AdjustTextShape(ITextShape textShape, IUIThreadBeam sourceBeam)
        {
            textShape.IsVisible = sourceBeam.ShowAngle;
            textShape.Color = sourceBeam.Color;
        }
        
        /// <summary>
        /// The label follows the end marker rather than the line's end pixel. The line model keeps
        /// those two in step, so they normally match. The angle and alignments are always derived
        /// from the line shape's start and end, so the text reflects the line's current direction.
        /// </summary>
        public void AdjustTextShape(ITextShape textShape, IThreePointsLineModel sourceLine)
        {
            textShape.PixelCoordinates = sourceLine.EndMarkerShape.PixelCoordinates;
            textShape.Text = CalculateFormattedAngle(sourceLine.LineShape.StartPixelCoordinates, sourceLine.LineShape.EndPixelCoordinates);
            textShape.VerticalAlignment = CalculateTextVerticalAlignment(sourceLine.LineShape.StartPixelCoordinates, sourceLine.LineShape.EndPixelCoordinates);
            textShape.HorizontalAlignment = CalculateTextHorizontalAlignment(sourceLine.LineShape.StartPixelCoordinates, sourceLine.LineShape.EndPixelCoordinates);
        }

        public ITextShape CreateTextShape(PixelCoordinates beamStartCoordinates,
            PixelCoordinates beamEndCoordinates, IUIThreadBeam beam)
        {
            // The label is anchored at the beam's end point. Its 7-unit offset radius goes through
            // ToPixels and is then narrowed to float to match the property type.
            return new TextShape(beamEndCoordinates)
            {
                Text = CalculateFormattedAngle(beamStartCoordinates, beamEndCoordinates),
                VerticalAlignment = CalculateTextVerticalAlignment(beamStartCoordinates, beamEndCoordinates),
                HorizontalAlignment = CalculateTextHorizontalAlignment(beamStartCoordinates, beamEndCoordinates),
                OffsetRadiusInPixels = 7.ToPixels().ToFloat(),
                IsVisible = beam.ShowAngle,
                Color = beam.Color,
            };
        }

        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Above only when start.Y exceeds end.Y. For start (0,100) and end (50,20), deltaY is 80,
        /// which gives Above. Equal Y values give 0, which falls to Below.
        /// </summary>
        private static TextShapeVerticalAlignment CalculateTextVerticalAlignment(PixelCoordinates startCoordinates, PixelCoordinates endCoordinates)
        {
            var deltaY = startCoordinates.Y - endCoordinates.Y;

            return deltaY > 0
                ? TextShapeVerticalAlignment.Above
                : TextShapeVerticalAlignment.Below;
        }

        /// <summary>
        /// Right only when the start lies to the right of the end. For start.X 10 and end.X 60,
        /// deltaX is -50, which gives Left. Equal X values also give Left.
        /// </summary>
        private static TextShapeHorizontalAlignment CalculateTextHorizontalAlignment(PixelCoordinates startCoordinates,
            PixelCoordinates endCoordinates)
        {
            var deltaX = startCoordinates.X - endCoordinates.X;

            return deltaX > 0
                ? TextShapeHorizontalAlignment.Right
                : TextShapeHorizontalAlignment.Left;
        }

        /// <summary>
        /// The angle comes from SegmentMath for the start-to-end segment. It is formatted with
        /// "N0", which rounds to no decimals under the current culture, and a degree sign is
        /// appended. For example, 44.6 becomes "45°".
        /// </summary>
        private static string CalculateFormattedAngle(PixelCoordinates start, PixelCoordinates end)
        {
            var angle = SegmentMath.CalculateAngelBetweenVectorAndXAxis(new Segment(start, end));

            return $"{angle.ToString("N0")}°";
        }

        #endregion
    }
}
