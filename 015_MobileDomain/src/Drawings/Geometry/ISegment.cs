/*
 * Declares a generic segment whose two endpoints can be set one at a time or together through
 * SetPoints.
 */
using Common.Domain.Equality;

namespace Mobile.Domain.Drawings.Geometry
{
    public interface ISegment<T> : INotifyUpdated
    {
        T StartPoint { get; set;  }
        T EndPoint { get; set; }

        void SetPoints(T startPoint, T endPoint);
    }
}
