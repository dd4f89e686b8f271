using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings
{
    /// <summary>
    /// Creates a fresh memento for a new drawing of the given type.
    /// </summary>
    public interface IDrawingMementoFactory
    {
        DrawingMemento Create(DrawingType drawingType);
    }
}
