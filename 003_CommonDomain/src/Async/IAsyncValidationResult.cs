/*
 * Result of an async validation, carrying only the property value.
 */
namespace Common.Domain.Async
{
    public interface IAsyncValidationResult
    {
        string PropertyValue { get; }
    }
}
