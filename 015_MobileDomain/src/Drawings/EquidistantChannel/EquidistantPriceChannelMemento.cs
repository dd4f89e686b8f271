/*
 * Holds the persisted state of an equidistant channel drawing. Both points start as new objects,
 * so mapped setters can write their fields without creating them first.
 */
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings.EquidistantChannel
{
    public class EquidistantPriceChannelMemento : DrawingMemento
    {
        /// <summary>
        /// Fixed per instance, so every memento of this class reports the same drawing type.
        /// </summary>
        public override DrawingType Type { get; } = DrawingType.EquidistantPriceChannel;
        public PointMemento StartPoint { get; set; } = new PointMemento();
        public PointMemento EndPoint { get; set; } = new PointMemento();
        public double Distance { get; set; }
        public bool ExtendToInfinity { get; set; }
        public bool ShowAngle { get; set; }
    }
}
