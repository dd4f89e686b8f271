using Mobile.ViewModels.Chart.NewDrawings.Shapes;

namespace Mobile.ViewModels.Chart.NewDrawings.AxisAnchors
{
    /// <summary>
    ///     Updated x-axis and y-axis anchors.
    /// </summary>
    public interface IDrawingAnchorsService
    {
        /// <summary>
        ///     Activates vertical and horizontal anchors and updates their coordinates.
        /// </summary>
        /// <param name="dotShape">Anchor location.</param>
        void Activate(IDotShape dotShape);
        
        /// <summary>
        ///     Updates anchors coordinates.
        /// </summary>
        /// <param name="dotShape">Anchor location.</param>
        void Scroll(IDotShape dotShape);
        
        /// <summary>
        ///     Hide anchors.
        /// </summary>
        void Deactivate();
    }
}
