/*
 * UseSlowReflection is implicitly 0, so an unset value selects reflection.
 */
namespace Common.Domain.Application.Configuration
{
    public enum AttributeHandlingMode
    {
        UseSlowReflection,
        UseGeneratedCode
    }
}
