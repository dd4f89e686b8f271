using System;
using System.Collections.Generic;
using dorlaTor.API;
using Core.Framework.Extension.Extensions;
using Mobile.CrossDomain.Positions;

namespace Mobile.CrossDomain.Repositories
{
    /// <summary>
    /// Keeps one instance per position id, so every lookup of an id gives the same object.
    /// </summary>
    public class SmallPositionStorage : ISmallPositionStorage
    {
        private readonly Dictionary<long, RealPosition> _identityMap = new Dictionary<long, RealPosition>();

        public event Action<PositionOpenedEventArgs> PositionOpened;

        /// <summary>
        /// Unknown ids give null.
        /// </summary>
        public RealPosition GetById(long positionId)
        {
            return _identityMap.TryGetValue(positionId, out var position) ? position : null;
        }

        /// <summary>
        /// Throws for an id already stored; callers add only after GetById returns null.
        /// </summary>
        public void Add(RealPosition position)
        {
            _identityMap.Add(position.Id, position);
        }

        public void RaisePositionOpened(PositionOpenedEventArgs eventArgs)
        {
            PositionOpened.Raise(eventArgs);
        }
    }
}
