/*
 * Contract that maps a user-property dictionary, given the user id, to a resulting dictionary.
 */
namespace Common.Infrastructure.Analytic.Segment.UserPropertiesHandlers
{
    using System.Collections.Generic;

    public interface IUserPropertiesHandler
    {
        Dictionary<string, object> Handle(Dictionary<string, object> properties, string userId);
    }
}
