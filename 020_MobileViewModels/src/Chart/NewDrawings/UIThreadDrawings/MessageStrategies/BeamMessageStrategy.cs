/*
 * Translates beam drawings between the main-thread domain object and its UI-thread copy through
 * three message kinds: a create message with both endpoints, a settings message sent from main to
 * UI, and a points message sent from UI back to main. The base class asserts the thread and casts
 * the general interfaces to these concrete types before each hook runs.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages.Beam;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies
{
    [Export(InstanceKind.Single, typeof(IBeamMessageStrategy))]
    public class BeamMessageStrategy
        : DrawingTypeMessageHandlerBase<UIThreadBeam, IMainThreadBeam,
            CreateBeamMessage, UpdateUIThreadBeamMessage, UpdateMainThreadBeamMessage>, IBeamMessageStrategy
    {
        public BeamMessageStrategy() : base(UIThreadDrawingType.Beam)
        {
        }

        /// <summary>
        /// The endpoints go through Clone rather than being handed over as the main-thread point
        /// objects themselves.
        /// </summary>
        protected override CreateBeamMessage CreateMessageToCreateUIThreadDrawing(IMainThreadBeam drawing) =>
            new CreateBeamMessage(
                drawing.InstanceId,
                UIThreadDrawingType.Beam,
                drawing.StartPoint.Clone(),
                drawing.EndPoint.Clone());

        protected override UIThreadBeam CreateUIThreadDrawing(CreateBeamMessage message) =>
            new UIThreadBeam(message.DrawingId, message.StartPoint, message.EndPoint)
            {
                StartPoint =  message.StartPoint,
                EndPoint = message.EndPoint,
            };

        /// <summary>
        /// Carries style and display settings only; no endpoints are included, so a settings update
        /// never moves the UI-thread beam.
        /// </summary>
        protected override UpdateUIThreadBeamMessage CreateMessageToUpdateUIThreadDrawing(IMainThreadBeam drawing) =>
            new UpdateUIThreadBeamMessage(drawing.InstanceId)
            {
                ShowAngle = drawing.ShowAngle,
                ExtendToInfinity = drawing.ExtendToInfinity,
                Color = drawing.Color,
                LineDash = drawing.LineDash,
                LineWidth = drawing.LineWidth,
            };

        /// <summary>
        /// Copies every setting from the message; the repository raises the settings-changed event
        /// after this returns.
        /// </summary>
        protected override void UpdateUIThreadDrawing(UIThreadBeam drawing, UpdateUIThreadBeamMessage message)
        {
            drawing.ShowAngle = message.ShowAngle;
            drawing.ExtendToInfinity = message.ExtendToInfinity;
            drawing.Color = message.Color;
            drawing.LineDash = message.LineDash;
            drawing.LineWidth = message.LineWidth;
        }
        
        /// <summary>
        /// Packs the UI beam's current endpoints, passed through Clone, keyed by DrawingId, which
        /// was set from the main drawing's InstanceId at creation.
        /// </summary>
        protected override UpdateMainThreadBeamMessage CreateMessageToUpdateMainThreadDrawing(UIThreadBeam drawing) =>
            new UpdateMainThreadBeamMessage(
                drawing.DrawingId,
                drawing.StartPoint.Clone(),
                drawing.EndPoint.Clone());

        /// <summary>
        /// Writes price and time into the existing point objects instead of replacing them, so the
        /// drawing's StartPoint and EndPoint stay the same objects.
        /// </summary>
        protected override void UpdateMainThreadDrawing(IMainThreadBeam drawing, UpdateMainThreadBeamMessage message)
        {
            drawing.StartPoint.Price = message.StartPoint.Price;
            drawing.StartPoint.DateTime = message.StartPoint.DateTime;
            drawing.EndPoint.Price = message.EndPoint.Price;
            drawing.EndPoint.DateTime = message.EndPoint.DateTime;
        }
    }
}
