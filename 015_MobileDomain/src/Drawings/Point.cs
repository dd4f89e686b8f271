/*
 * An in-memory chart anchor made of a nullable price and a nullable time, with no memento behind
 * it. Each setter ignores unchanged values. Otherwise it raises the event for that value first and
 * the general Updated second, so listeners to either kind see the new value already stored.
 */
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Persistence.Drawings;

namespace Mobile.Domain.Drawings
{
    public class Point : IPoint
    {
        private double? _price;
        private System.DateTime? _dateTime;

        public Point()
        {
        }

        public Point(double? price, System.DateTime? dateTime)
        {
            Price = price;
            DateTime = dateTime;
        }

        public double? Price
        {
            get
            {
                return _price;
            }

            set
            {
                // Nullable comparison: null equals null, and null never equals a number. So
                // setting null twice raises once, and null to 0 raises.
                if (_price == value)
                {
                    return;
                }

                _price = value;
                PriceUpdated.Raise();
                Updated.Raise();
            }
        }

        public System.DateTime? DateTime
        {
            get
            {
                return _dateTime;
            }

            set
            {
                if (_dateTime == value)
                {
                    return;
                }

                _dateTime = value;
                DateTimeUpdated.Raise();
                Updated.Raise();
            }
        }

        public event System.Action PriceUpdated;

        public event System.Action DateTimeUpdated;

        public event System.Action Updated;
    }
}
