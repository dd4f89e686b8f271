using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings
{
    /// <summary>
    /// Restores a drawing from its saved memento.
    /// </summary>
    public interface IDrawingFactory
    {
        IMainThreadDrawing Create(DrawingMemento memento);
    }
}
