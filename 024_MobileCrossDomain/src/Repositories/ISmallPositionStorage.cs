/*
 * Stores real positions by long id and relays openings: RaisePositionOpened takes the same event
 * args that PositionOpened carries.
 */
using System;
using dorlaTor.API;
using Mobile.CrossDomain.Positions;

namespace Mobile.CrossDomain.Repositories
{
    public interface ISmallPositionStorage
    {
        RealPosition GetById (long positionId);
        void Add (RealPosition position);

        void RaisePositionOpened (PositionOpenedEventArgs eventArgs);

        event Action<PositionOpenedEventArgs> PositionOpened;
    }
}
