/*
 * Turns a persisted drawing memento into the live drawing object for it. The memento's runtime
 * class decides which drawing is built, and each drawing keeps that memento as its backing store.
 * The repository uses this both when it restores saved drawings and when it adds new ones.
 */
using Core.Container.Attributes;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.VerticalLine;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings
{
    public interface IDrawingFactory
    {
        IMainThreadDrawing Create(DrawingMemento memento);
    }

    [Export(InstanceKind.Single, typeof(IDrawingFactory))]
    public class DrawingFactory : IDrawingFactory
    {
        /// <summary>
        /// Dispatches on the memento's runtime type with type patterns. For example, a
        /// RectangleMemento becomes a Rectangle that wraps that same memento instance.
        /// </summary>
        public IMainThreadDrawing Create(DrawingMemento memento)
        {
            switch (memento)
            {
                case HorizontalLineMemento horizontalLineMemento:
                    return new HorizontalLine.HorizontalLine(horizontalLineMemento);
                case VerticalLineMemento verticalLineMemento:
                    return new VerticalLine.VerticalLine(verticalLineMemento);
                case TrendLineMemento trendLineMemento:
                    return new MainThreadTrendLine(trendLineMemento);
                case RayMemento rayMemento:
                    return new MainThreadRay(rayMemento);
                case FibonacciRetracementMemento fibonacciRetracementMemento:
                    return new MainThreadFibonacciRetracement(fibonacciRetracementMemento);
                case EquidistantPriceChannelMemento equidistantPriceChannelMemento:
                    return new EquidistantPriceChannel(equidistantPriceChannelMemento);
                case RectangleMemento rectangleMemento:
                    return new Rectangle.Rectangle(rectangleMemento);
            }

            // Reached for any memento class not matched above. A null memento matches no pattern
            // either, and then GetType throws NullReferenceException before this exception is
            // built.
            throw new System.NotSupportedException(memento.GetType().Name + " ");
        }
    }
}
