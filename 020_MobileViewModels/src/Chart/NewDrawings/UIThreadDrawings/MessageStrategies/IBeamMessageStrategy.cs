/*
 * Types the beam message strategy as a drawing type message handler with no extra members.
 */
namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies
{
    public interface IBeamMessageStrategy : IDrawingTypeMessageHandler
    {
    }
}
