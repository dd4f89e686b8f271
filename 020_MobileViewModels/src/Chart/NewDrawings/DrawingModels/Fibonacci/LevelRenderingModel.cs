/*
 * One Fibonacci level: its fixed fraction of the pivot, whether its label shows the price, and the
 * non-movable line and text shapes that the levels service positions.
 */
using Mobile.ViewModels.Chart.NewDrawings.Shapes;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci
{
    public class LevelRenderingModel : ILevelRenderingModel
    {
        public double Percentage { get; }

        public bool ShowPrice { get; set; }

        public ILineShape LineShape { get; } = new LineShape(ShapeMovingInteractionKind.None);

        public ITextShape TextShape { get; } = new TextShape(ShapeMovingInteractionKind.None);

        public LevelRenderingModel(double percentage)
        {
            Percentage = percentage;
        }
    }
}
