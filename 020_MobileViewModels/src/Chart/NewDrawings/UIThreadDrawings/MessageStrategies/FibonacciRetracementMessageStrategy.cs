/*
 * Translates Fibonacci retracement drawings between the main-thread domain object and its
 * UI-thread copy. Main-to-UI messages carry the endpoints on creation and, for settings, only the
 * percentages of displayed levels together with price visibility and line style. The UI-to-main
 * message carries the endpoints back, and they are written into the domain drawing's existing
 * point objects.
 */
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages.FibonacciRetracement;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies
{
    [Export(InstanceKind.Single, typeof(IFibonacciRetracementMessageStrategy))]
    public class FibonacciRetracementMessageStrategy
        : DrawingTypeMessageHandlerBase<UIThreadFibonacciRetracement, IMainThreadFibonacciRetracement,
            CreateFibonacciRetracementMessage, UpdateUIThreadFibonacciRetracementMessage, UpdateMainThreadFibonacciRetracementMessage>, IFibonacciRetracementMessageStrategy
    {
        public FibonacciRetracementMessageStrategy() : base(UIThreadDrawingType.FibonacciRetracement)
        {
        }

        protected override CreateFibonacciRetracementMessage CreateMessageToCreateUIThreadDrawing(
            IMainThreadFibonacciRetracement drawing) =>
            new CreateFibonacciRetracementMessage(
                drawing.InstanceId,
                drawing.StartPoint.Clone(),
                drawing.EndPoint.Clone());

        protected override UIThreadFibonacciRetracement CreateUIThreadDrawing(
            CreateFibonacciRetracementMessage message) =>
            new UIThreadFibonacciRetracement(message.DrawingId, message.StartPoint, message.EndPoint);

        protected override UpdateUIThreadFibonacciRetracementMessage CreateMessageToUpdateUIThreadDrawing(
            IMainThreadFibonacciRetracement drawing) =>
            new UpdateUIThreadFibonacciRetracementMessage(
                drawing.InstanceId,
                drawing.Levels
                    .Where(l => l.IsDisplayed)
                    .Select(l => l.Percentage)
                    .ToArray(),
                drawing.ShowPrices,
                drawing.Color,
                drawing.LineDash,
                drawing.LineWidth);

        protected override void UpdateUIThreadDrawing(UIThreadFibonacciRetracement drawing,
            UpdateUIThreadFibonacciRetracementMessage message)
        {
            // The array reference from the message is stored as it is.
            drawing.Levels = message.Levels;
            drawing.ShowPrices = message.ShowPrices;
            drawing.Color = message.Color;
            drawing.LineDash = message.LineDash;
            drawing.LineWidth = message.LineWidth;
        }

        protected override UpdateMainThreadFibonacciRetracementMessage CreateMessageToUpdateMainThreadDrawing(
            UIThreadFibonacciRetracement drawing) =>
            new UpdateMainThreadFibonacciRetracementMessage(
                drawing.DrawingId,
                drawing.StartPoint.Clone(),
                drawing.EndPoint.Clone());

        protected override void UpdateMainThreadDrawing(IMainThreadFibonacciRetracement drawing,
            UpdateMainThreadFibonacciRetracementMessage message)
        {
            // Assigns into the existing points rather than replacing them, so the domain drawing
            // keeps the same StartPoint and EndPoint objects.
            drawing.StartPoint.Price = message.StartPoint.Price;
            drawing.StartPoint.DateTime = message.StartPoint.DateTime;
            drawing.EndPoint.Price = message.EndPoint.Price;
            drawing.EndPoint.DateTime = message.EndPoint.DateTime;
        }
    }
}
