/*
 * Contract that builds a read-only collection of user-properties handlers in one call.
 */
namespace Common.Infrastructure.Analytic.Segment.UserPropertiesHandlers
{
    using System.Collections.Generic;

    public interface IUserPropertiesHandlersFactory
    {
        IReadOnlyCollection<IUserPropertiesHandler> CreateUserPropertiesHandlers();
    }
}
