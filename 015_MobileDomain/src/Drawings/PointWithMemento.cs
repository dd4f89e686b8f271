/*
 * A chart anchor with the same change events as Point, but whose price and time live in a shared
 * PointMemento. Every change therefore lands directly in persisted state. Changes made to the
 * memento by other code raise no events here.
 */
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings
{
    public class PointWithMemento : IPoint
    {
        /// <summary>
        /// Not owned: the drawing's memento holds this same instance, as Rectangle shows when it
        /// wraps its corner mementos.
        /// </summary>
        private readonly PointMemento _memento;

        public PointWithMemento(PointMemento memento)
        {
            _memento = memento;
        }

        public double? Price
        {
            get
            {
                return _memento.Price;
            }

            set
            {
                // Compared against the memento's current value, so an unchanged assignment neither
                // writes nor notifies.
                if (_memento.Price == value)
                {
                    return;
                }

                _memento.Price = value;
                PriceUpdated.Raise();
                Updated.Raise();
            }
        }

        public System.DateTime? DateTime
        {
            get
            {
                return _memento.DateTime;
            }

            set
            {
                if (_memento.DateTime == value)
                {
                    return;
                }

                _memento.DateTime = value;
                DateTimeUpdated.Raise();
                Updated.Raise();
            }
        }

        public event System.Action PriceUpdated;

        public event System.Action DateTimeUpdated;

        public event System.Action Updated;
    }
}
