/*
 * Holds the two axis anchor models for the drawing being edited, together with a visibility flag
 * that DrawingAnchorsService sets and clears.
 */
namespace Mobile.ViewModels.Chart.NewDrawings.AxisAnchors
{
    public class ActiveDrawingAnchorsModel : IActiveDrawingAnchorsModel
    {
        public ActiveDrawingAnchorsModel(IVerticalAnchorModel verticalAnchorModel, IHorizontalAnchorModel horizontalAnchorModel)
        {
            VerticalAnchorModel = verticalAnchorModel;
            HorizontalAnchorModel = horizontalAnchorModel;
        }

        public bool IsVisible { get; set; }

        public IVerticalAnchorModel VerticalAnchorModel { get; }

        public IHorizontalAnchorModel HorizontalAnchorModel { get; }
    }
}
