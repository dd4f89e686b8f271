/*
 * Tests a protobuf order and returns true when it matches.
 */
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.Orders
{
    public interface IOrderSpecificationService
    {
        bool IsOrderMatches(ProtoOrder protoOrder);
    }
}
