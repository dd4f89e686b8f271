/*
 * Builds an empty memento for a chosen DrawingType, the first step when a user adds a new drawing.
 * Fibonacci retracement mementos come from an injected factory, while the other listed types are
 * created with their default constructors. The repository then sets the symbol name and persists
 * the result.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Persistence.Drawings;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.Rectangle;

namespace Mobile.Domain.Drawings
{
    public interface IDrawingMementoFactory
    {
        DrawingMemento Create(DrawingType drawingType);
    }

    [Export(InstanceKind.Single, typeof(IDrawingMementoFactory))]
    public class DrawingMementoFactory : IDrawingMementoFactory
    {
        /// <summary>
        /// Builds Fibonacci mementos, whose level setup is left to that factory.
        /// </summary>
        private readonly IFibonacciRetracementMementoFactory _fibonacciRetracementMementoFactory;

        public DrawingMementoFactory(IFibonacciRetracementMementoFactory fibonacciRetracementMementoFactory)
        {
            _fibonacciRetracementMementoFactory = fibonacciRetracementMementoFactory;
        }

        /// <summary>
        /// The enum value picks the memento class. Each returned memento's own Type matches the
        /// requested value, as RectangleMemento and FibonacciRetracementMemento show.
        /// </summary>
        public DrawingMemento Create(DrawingType drawingType)
        {
            switch (drawingType)
            {
                case DrawingType.HorizontalLine:
                    return new HorizontalLineMemento();
                case DrawingType.VerticalLine:
                    return new VerticalLineMemento();
                case DrawingType.TrendLine:
                    return new TrendLineMemento();
                case DrawingType.Ray:
                    return new RayMemento();
                case DrawingType.FibonacciRetracement:
                    return _fibonacciRetracementMementoFactory.Create();
                case DrawingType.EquidistantPriceChannel:
                    return new EquidistantPriceChannelMemento();
                case DrawingType.Rectangle:
                    return new RectangleMemento();
            }

            // Any DrawingType value not listed above, such as a new enum member, ends up here with
            // the offending value attached.
            throw new ArgumentOutOfRangeException(nameof(drawingType), drawingType, null);
        }
    }
}
