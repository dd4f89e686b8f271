/*
 * Immutable container that pairs a beam's angle label with its three-point line model, tagged with
 * the drawing's id and type. Its hit area is the line shape's boundary only, so the label does not
 * enlarge it.
 */
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines
{
    public class BeamRenderingModel : IBeamRenderingModel
	{
        #region Constructors

        public BeamRenderingModel(string instanceId, UIThreadDrawingType drawingType, ITextShape textShape, IThreePointsLineModel lineModel)
        {
            InstanceId = instanceId;
            DrawingType = drawingType;
            TextShape = textShape;
            LineModel = lineModel;
        }

        #endregion

        #region Properties
        #region IBeamRenderingModel

        public string InstanceId { get; }

        public ITextShape TextShape { get; }

        #endregion
        #region IDrawingRenderingModel

        public UIThreadDrawingType DrawingType { get; }

        #endregion
        #region IRenderingModel

        /// <summary>
        /// Computed on every read from the current line shape, so it reflects moves without any
        /// refresh step.
        /// </summary>
        public Bounds Boundary => LineModel.LineShape.Boundary;

        #endregion
        #endregion
        #region IThreePointsLineModel

        public IThreePointsLineModel LineModel { get; }

        #endregion
    }
}
