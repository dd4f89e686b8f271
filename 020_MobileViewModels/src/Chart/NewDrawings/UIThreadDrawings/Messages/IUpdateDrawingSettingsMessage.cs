/*
 * Message to update a drawing's settings, identified by drawing id.
 */
namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages
{
    public interface IUpdateDrawingSettingsMessage
    {
        string DrawingId { get; }
    }
}
