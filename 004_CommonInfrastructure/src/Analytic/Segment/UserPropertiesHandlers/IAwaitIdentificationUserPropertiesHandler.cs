/*
 * Extends the user-properties handler with an array of property keys named as awaiting
 * identification.
 */
namespace Common.Infrastructure.Analytic.Segment.UserPropertiesHandlers
{
    public interface IAwaitIdentificationUserPropertiesHandler : IUserPropertiesHandler
    {
        string[] AwaitIdentificationUserPropertyKeys { get; }
    }
}
