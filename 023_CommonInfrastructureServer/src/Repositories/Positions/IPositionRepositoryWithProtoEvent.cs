/*
 * Extends the position repository with disposal and a PositionChanged event that carries
 * PositionChangedArgs.
 */
using System;
using Common.Domain.Trading.Positions;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.Positions
{
    public interface IPositionRepositoryWithProtoEvent : IPositionRepository, IDisposable
    {
        event Action<PositionChangedArgs> PositionChanged;
    }
}
