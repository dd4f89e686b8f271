using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    /// <summary>
    /// Has almost the same points and data like IMainThreadBeam.
    /// Not ready to use.
    /// </summary>
    public interface IUIThreadBeam : IUIThreadDrawing
    {
        /// <summary>
        /// Points are read-only here, so moving the beam goes through its rendering model.
        /// </summary>
        IPoint StartPoint { get; }
        IPoint EndPoint { get; }
        bool ExtendToInfinity { get; set; }
        bool ShowAngle { get; set; }
    }
}
