/*
 * A mutable segment between two pixel coordinates that raises Updated whenever its endpoints
 * change. Each property setter compares the new value with the current one and raises only on a
 * real change. SetPoints replaces both endpoints together with a single notification. Equality and
 * hashing use the two endpoints, not reference identity.
 */
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Geometry;

namespace Mobile.Domain.Drawings.Geometry
{
    public sealed class Segment : ISegment<PixelCoordinates>
    {
        private PixelCoordinates _startPoint;
        private PixelCoordinates _endPoint;

        public Segment(PixelCoordinates startPoint, PixelCoordinates endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public PixelCoordinates StartPoint
        {
            get
            {
                return _startPoint;
            }

            set
            {
                // Assigning the value it already has raises nothing, so listeners are not told
                // about redraws that change nothing.
                if (_startPoint.Equals(value))
                {
                    return;
                }

                _startPoint = value;
                Updated.Raise();
            }
        }

        public PixelCoordinates EndPoint
        {
            get
            {
                return _endPoint;
            }

            set
            {
                if (_endPoint.Equals(value))
                {
                    return;
                }

                _endPoint = value;
                Updated.Raise();
            }
        }

        /// <summary>
        /// Writes the fields directly, so moving both ends raises Updated once instead of twice. It
        /// raises even when both points are unchanged.
        /// </summary>
        public void SetPoints(PixelCoordinates startPoint, PixelCoordinates endPoint)
        {
            _startPoint = startPoint;
            _endPoint = endPoint;
            Updated.Raise();
        }

        public event System.Action Updated;

        private bool Equals(Segment other)
        {
            return _endPoint.Equals(other._endPoint) && _startPoint.Equals(other._startPoint);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is Segment segment && Equals(segment);
        }

        /// <summary>
        /// Built from the same two fields that Equals compares, so equal segments hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return System.HashCode.Combine(_endPoint, _startPoint);
        }
    }
}
